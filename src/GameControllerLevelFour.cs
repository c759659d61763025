/*
 * Runs one hidden-object round for levels 5 and 6. Awake clears the score, hides every menu and
 * game, activates the single game chosen by GeneralSettings.gameNumberInLevel and schedules
 * StartGame 1.25 seconds later. StartGame sets Variables.startGame and starts a counting-up clock
 * for level 5 or a 30-second countdown for level 6. While that flag is true, Update runs the hint
 * timers and the wrong-answer window. Pausing, the five-miss penalty and the buy-coins menu clear
 * the flag and hide the game; ResumeGame and the two video answers set it again and start a new
 * clock. Found items are refilled from hiddenObjectsDictionary, and the combo flags multiply the
 * points.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class GameControllerLevelFour : MonoBehaviour
{
	/// <summary>
	/// Nested groups of inspector references. They are marked Serializable so Unity shows and
	/// stores their fields inside this component.
	/// </summary>
	[System.Serializable]
	public class ScriptsL4
	{
		public PenaltyPauseMenu penaltyPauseMenuScript;
	}

	[System.Serializable]
	public class ItemsL4
	{
		public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
		public Text item1text, item2text, item3text, item4text;
	}

	[System.Serializable]
	public class CombosL4
	{
		public Image comboFull;
		/// <summary>
		/// AddScore tests these flags in the order 2x to 6x and uses the first true one. A lower
		/// flag left set would therefore override a higher one, so FillCombo clears the lower flags
		/// when it steps up.
		/// </summary>
		public bool combo2x, combo3x, combo4x, combo5x, combo6x;
	}

	[System.Serializable]
	public class GamesL4
	{
		public GameObject game1, game2, game3, game4, game5, game6, gameTA;
	}

	[System.Serializable]
	public class MenusL4
	{
		public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
	}

	[System.Serializable]
	public class HintL4
	{
		public GameObject buttonHintAnimHolder;
		public Button btnHint;
		public bool hintOn;
		/// <summary>
		/// Both are countdowns in seconds. hintDisableTime is how long a shown hint stays before
		/// DisableHintAfterSeconds hides it. hintInactivityTime is how long the hint button waits
		/// before blinking.
		/// </summary>
		public float hintDisableTime, hintInactivityTime;
		/// <summary>
		/// Hashes of full Animator state paths made with Animator.StringToHash in Awake, for
		/// comparing against an Animator's current state hash.
		/// </summary>
		public int buyCoinsState, lostCoinsState;
	}

	[System.Serializable]
	public class BingoL4
	{
		/// <summary>
		/// Set in Awake the same way as the coin state hashes, from the full path of the bingo
		/// state.
		/// </summary>
		public int bingoStateHash;
	}

	#region Variables declaration
	public ScriptsL4 scripts;
	public ItemsL4 items;
	public CombosL4 combos;
	public GamesL4 games;
	public MenusL4 menus;
	public HintL4 hints;
	public BingoL4 bingos;
	public MenuManager menuManager;

	/// <summary>
	/// Seconds counted by Playtimer since the last StartGame. Resuming continues from this value
	/// rather than from zero.
	/// </summary>
	private int playTime = 0;//for time counting
	private int minutes;
	private int seconds;
	public Text timeText; //txt of timer

	private GameObject item1; 
	private GameObject item2;
	private GameObject item3;
	private GameObject item4;
	private Text item1text;
	private Text item2text;
	private Text item3text;
	private Text item4text;

	//-----dinamicke varijable----
	[HideInInspector]
	public int pointsSum; //Sum of points
	
	/// <summary>
	/// FillCombo only advances the combo while this is above zero. Awake sets it to zero, so it
	/// must be raised before combos can build.
	/// </summary>
	[HideInInspector]
	public int numberOfHiddenObjects; //Number of objects that are hidden
	
	/// <summary>
	/// Keys are the object names matched in EnableCollider, and values are the text shown in an
	/// item slot. The entry that First() returns is both the next text shown and the next collider
	/// enabled; that entry is then removed.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;
	
	[HideInInspector]
	public float startGameTime;
	
	/// <summary>
	/// A two-second window set by each WrongAnswer and drained in Update. Misses keep adding to
	/// numberOfWrongAnswers only while each comes less than 2 s after the previous one. When the
	/// window reaches zero, the count drops back to 0.
	/// </summary>
	[HideInInspector]
	public float timerForWrongAnswers;
	private bool isWrongAnswer = false;
	
	[HideInInspector]
	public int numberOfWrongAnswers = 0;

	//timer for level4-->menu100
	private int timeInt;
	
	/// <summary>
	/// Gives other components read and write access to the seconds left on the level 6 countdown.
	/// </summary>
	public int TimeInt {	//public property getter/setter
		get { return timeInt; }
		set { timeInt = value; }
	}
	#endregion

	#region Some initial settings during Awake
	void Awake()
	{
		// Stores the current level in PlayerPrefs and writes it to disk immediately, before
		// anything else in the round runs.
		PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
		PlayerPrefs.Save(); 

		print("game in level "+GeneralSettings.currentLevel+": "+GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

		// Delay in seconds before the Invoke below runs StartGame.
		startGameTime = 1.25f;
		pointsSum = numberOfHiddenObjects = GeneralSettings.pointsSum = 0;
		// All four item slots start empty, so ChangeObjectInList cannot match any slot until they
		// are filled.
		items.item1text.text = items.item4text.text = items.item3text.text = items.item2text.text = string.Empty; //textView
		numberOfWrongAnswers = 0;
		//provide all states of bingos  
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation"); 
		//timer for level4-->menu100
		timeInt = 30;
		//hints disable time before it can be pused again
		hints.hintDisableTime = 5;
		//time of inactivity after which hint buttons starts to blink automotically!!!!  
		hints.hintInactivityTime = 10; 
		//provide all states of coins losing and buying  
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
		
		menuManager.disabledObjects = new GameObject[5];
		//disable all this manues and objects 
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects[3] = menus.gamePlayMenu;
		menuManager.disabledObjects[4] = menus.videoForCoinsMenu;
		
		//this methods disables all menus and objects, listed above
		menuManager.DisableObject(menus.pauseMenu);
		menuManager.DisableObject(menus.highScoreMenu);
		menuManager.DisableObject(menus.penaltyPauseMenu);
		menuManager.DisableObject(menus.gamePlayMenu);
		menuManager.DisableObject(menus.videoForCoinsMenu);

		//disable all games to start with
		games.game1.SetActive(false);
		games.game2.SetActive(false);
		games.game3.SetActive(false);
		games.game4.SetActive(false);
		games.game5.SetActive(false);
		games.game6.SetActive(false); 
		games.gameTA.SetActive(false);

		// Only levels 5 and 6 choose a game. Any other level, or a game number without a case,
		// leaves every game inactive. For example, gameNumberInLevel[5] == 3 shows only game3.
		if (GeneralSettings.currentLevel == 5)
		{ 
			switch(GeneralSettings.gameNumberInLevel[5]){
					case 1:  if(!games.game1.activeSelf){ games.game1.SetActive(true); } break;
					case 2:  if(!games.game2.activeSelf){ games.game2.SetActive(true); } break;
					case 3:  if(!games.game3.activeSelf){ games.game3.SetActive(true); } break;
					case 4:  if(!games.game4.activeSelf){ games.game4.SetActive(true); } break;
			 		case 5:  if(!games.game5.activeSelf){ games.game5.SetActive(true); } break;
					case 6:  if(!games.game6.activeSelf){ games.game6.SetActive(true); } break;
					default: break;
			} 
		}
		else if(GeneralSettings.currentLevel == 6)
		{
				switch(GeneralSettings.gameNumberInLevel[6]){
					case 1: if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } break;
					default: break;
				}
		}
		else
		{

		}

		// Invoke calls StartGame by name after startGameTime seconds, so the gameplay menu and the
		// clock appear 1.25 s after the scene loads.
		Invoke("StartGame", startGameTime);
		// Enables the hint button when coins already cover a hint. This never disables it.
		CheckCoinsForHint(); //chech if I have enough coins to start with

		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay(); 

		ChangeFontForThai();
	}
	#endregion

	#region ChangeFontForThai
	/// <summary>
	/// Records which font set is applied, so repeated calls with an unchanged language do nothing.
	/// </summary>
	public bool usingThaiFont;
	public Font[] normalFonts;
	public Font[] thaiFonts;

	//this code is used only for versions Turkish,Russian and English, in which was necessary to use Thai fonts
	public void ChangeFontForThai()
	{
		//from normal font to Thai
		if(PlayerPrefs.GetString("choosenLanguage")=="_th" && (!usingThaiFont))
		{
			usingThaiFont = true;
			// Resources.FindObjectsOfTypeAll also returns inactive objects, so menus hidden in
			// Awake are switched as well.
			Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();


			for(int i=0; i<textComponents.Length; i++)
			{

				// Fonts map by index between normalFonts and thaiFonts, so both arrays need at
				// least three entries in matching order. Any other font falls back to index 0 of
				// the target set.
				if(textComponents[i].font == normalFonts[0]) //Text with normal font
					textComponents[i].font = thaiFonts[0];   //Text with thai font
				else if(textComponents[i].font == normalFonts[1]) //Text with normal font
					textComponents[i].font = thaiFonts[1];   //Text with thai font
				else if(textComponents[i].font == normalFonts[2]) //Text with normal font
					textComponents[i].font = thaiFonts[2];   //Text with thai font
				else  
					textComponents[i].font = thaiFonts[0];
				
				// The text itself is passed through ThaiFontAdjuster only when switching to Thai,
				// not in the reverse branch below.
				textComponents[i].text = ThaiFontAdjuster.Adjust(textComponents[i].text);
			}
		}

		//from thai font to normal
		if(PlayerPrefs.GetString("choosenLanguage")!="_th" && usingThaiFont)
		{
			usingThaiFont = false;
			Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();
			
			for(int i=0; i<textComponents.Length; i++)
			{
				if(textComponents[i].font == thaiFonts[0]) //Text with thai font
					textComponents[i].font = normalFonts[0];   //Text with normal font
				else if(textComponents[i].font == thaiFonts[1]) //Text with thai font
					textComponents[i].font = normalFonts[1];   //Text with normal font
				else if(textComponents[i].font == thaiFonts[2]) //Text with thai font
					textComponents[i].font = normalFonts[2];   //Text with normal font
				else  
					textComponents[i].font = normalFonts[0];
			}
		}
	}
	#endregion
  

	#region StartGame -> Update
	//start method, called after some time automatically by Invoke, if Play button was not pressed
	private void StartGame()
	{
		// Runs when StartGame is invoked, before the gameplay menu is shown.
		HelperClass.AdjustThaiLanguageForAllTextComponents(); //update font for Thai language 

		menuManager.ShowMenu(menus.gamePlayMenu); //display menu

		// This flag gates Update's timers, the clock loops and the Escape handling. It stays true
		// until a pause or menu clears it.
		Variables.startGame = true;
		
		//disable all elements at start of each new game
		combos.comboFull.fillAmount = 0;
		// Each new game starts with an empty combo bar and a 1x multiplier.
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		playTime = 0;
		seconds = 0;
		minutes = 0;

		if (GeneralSettings.currentLevel == 5)
		{ 
			StartCoroutine(Playtimer()); //timer for level 4: menu 1-99
		} 
		else if(GeneralSettings.currentLevel == 6)
		{
			// Shows 00:30 before the first tick, using the literal 30 rather than timeInt.
			timeText.text = string.Format("{0:00}:{1:00}",  minutes, 30); //30 seconds for 1 countdown
			StartCoroutine(CountdownTimer()); //countdowntimer for level 4: menu 100
		} 
	}

	//called automatically in every frame
	private void Update()
	{ 
		if (Variables.startGame == true)
		{
			HintBtnInactivity();
			DisableHintAfterSeconds();
			
			// The wrong-answer window only drains after a miss.
			if (isWrongAnswer == true)
			{
				timerForWrongAnswers -= Time.deltaTime;
			}
			
			// Closing the window forgets the misses, so only quick runs of mistakes reach the
			// penalty check below.
			if (timerForWrongAnswers <= 0)
			{
				timerForWrongAnswers = 0;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
			PauseGameOnFiveWrongAnswers();
		}

		// Checked even while paused, so Escape can also resume the game.
		PauseGameOnBackspace();
	}
	#endregion 

	#region PauseGameOnBackspace
	//PAUSE game on backspace, resume if already paused
	private void PauseGameOnBackspace()
	{
		// On Android the back button also reports KeyCode.Escape.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// While playing, Escape pauses; while paused, it resumes. When both flags are false,
			// as in the buy-coins menu, the key has no effect.
			if (Variables.startGame)
			{
				PauseGame(); 
			}
			else if (Variables.pauseOn)
			{
				ResumeGame();
			}
		}
	}
	#endregion 

	#region Playtimer, CountdownTimer
	//for level 4: menu 1-99
	private IEnumerator Playtimer()
	{
		// The flag is tested before each one-second wait, not after it.
		while (Variables.startGame)
		{
			yield return new WaitForSeconds(1f);

			playTime++;
			seconds = playTime % 60;
			// For example, playTime 125 gives seconds 5 and minutes 2, shown as "02:05". Minutes
			// wrap at 60, so 3600 seconds shows "00:00".
			minutes = playTime / 60 % 60;
			
			timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
		}
	}

	//this is for level 4: menu 100
	private IEnumerator CountdownTimer()
	{
		while (Variables.startGame)
		{
			yield return new WaitForSeconds(1f);

			// For example, at timeInt 5 the tick plays, the value drops to 4 and "00:04" is shown.
			// The tick sounds for values 5 to 1, that is, for the last five updates.
			if (timeInt > 0)
			{
				if (timeInt <= 5 && timeInt > 0) //for songs clock ticking
				{
					SoundManager.Instance.ClockPlay();
				}

				timeInt--;
				seconds = timeInt % 60;
				minutes = timeInt / 60 % 60;
				
				timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
			}
			else
			{ 
				// Once the count is zero, this branch runs every second while startGame is true.
				// It keeps showing "00:00" and repeats the stop and end sounds.
				timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop();
				SoundManager.Instance.ClockEndPlay();
			} 
		}
	}
	#endregion

	#region Hint and coin RELATED METHODS
	private void HintBtnInactivity() //if players dont use any hints or dont touch the screen, Hint button blinks every 10 seconds
	{
		// The counter drains only while no hint is shown and coins cover a hint. When it falls
		// below zero, the next frame blinks the button and resets it to 10. A shown hint or too
		// few coins holds it at 10, so a blink comes about every 10 idle seconds.
		if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) 
		{
			hints.hintInactivityTime -= Time.deltaTime;
		} 
		else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			// Uses the legacy Animation component on the button holder.
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10;
		}
		else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime = 10;
		}
	}
	
	private void DisableHintAfterSeconds() //disable the arrow hint after some time
	{
		if (hints.hintOn)
		{
			// A shown hint lasts hintDisableTime, 5 s, which Awake, the automatic hide below and
			// DisableHint all set.
			hints.hintDisableTime -= Time.deltaTime;
			
			if (hints.hintDisableTime <= 0)
			{
				// hintOn is true inside this branch, so the toggle always turns it off.
				hints.hintOn = !hints.hintOn;
				// FindGameObjectsWithTag returns only active objects, which are the hint markers
				// currently on screen.
				GameObject[] listHintObjects = GameObject.FindGameObjectsWithTag("Hint");
				
				for (int i = listHintObjects.Length - 1; i >= 0; i--)
				{
					listHintObjects[i].SetActive(false);
				}
				
				hints.hintInactivityTime = 10; //10 sekundi nakon iskjucivanja hinta, ukljucuje se animacija Waking
				hints.hintDisableTime = 5;
				
				// Re-enables the hint button only if coins still cover another hint.
				CheckCoinsForHint();
			}
		}
	}
	#endregion

	public IEnumerator WaitForAnimation(Animator animator)
	{
		// The loop yields at least one frame before reading the state, so the animator has a frame
		// to enter the state of the menu just shown. It ends once layer 0 has played through once
		// (normalizedTime reaches 1).
		// A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
		do
		{
			yield return null;
			
		} 
		while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);

		#region LEVEL 5 ->MENU 1-99 DISABLE GAMES
		// Runs only after the menu animation, so the game is hidden behind a fully shown menu.
		if (GeneralSettings.currentLevel == 5)
		{
			switch(GeneralSettings.gameNumberInLevel[5])
			{
				case 1: games.game1.SetActive(false);  break;
				case 2: games.game2.SetActive(false);  break;
				case 3: games.game3.SetActive(false);  break;
				case 4: games.game4.SetActive(false);  break;
				case 5: games.game5.SetActive(false);  break;
				case 6: games.game6.SetActive(false);  break;
				default: break;
			} 
		}
		#endregion 

		#region LEVEL 6 ->MENU 100 DISABLE GAMES
		else if(GeneralSettings.currentLevel == 6)
		{
			switch(GeneralSettings.gameNumberInLevel[6])
			{
				case 1: games.gameTA.SetActive(false);  break; 
				default: break;
			}
		}
		#endregion 
		
		// Ends the running clock and any other coroutine on this component. The rest of this
		// method still runs because it has no further yield.
		StopAllCoroutines();
		ResetCombo();
		DisableHint();

		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	public void PauseGame()
	{
		// The menu is shown before the flags change, and the game is hidden only after its
		// animation in WaitForAnimation.
		menuManager.ShowMenu(menus.pauseMenu);

		Variables.startGame = false;
		Variables.pauseOn = true;
		
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
		BannerAndInterstital.Instance.ShowBanner();//ovaj baner se inace pojavi duplo, kad se odmah u igri klikne na pause btn, a sad u startu osiguravam da  se pojavi u pravo vreme
	}


	public void ResumeGame()
	{
		BannerAndInterstital.Instance.HideBanner();//ovaj baner se inace pojavi duplo, kad se odmah u igri klikne na pause btn, a sad u startu osiguravam da  se pojavi u pravo vreme
		menuManager.ShowMenu(menus.gamePlayMenu); 
		// Ends a pause wait or a clock that is still running, so only the clock started once
		// the menus have closed counts.
		StopAllCoroutines();
		// Until the new coroutine sets startGame, Update's hint and wrong-answer timers stay
		// frozen.
		StartCoroutine(WaitForPauseMenuToClose());
	
		//startuj animaciju igara na one koje su enablovane
		#region LEVEL 5 ->MENU 1-99 RESUME GAMES
		if (GeneralSettings.currentLevel == 5)
		{
			switch(GeneralSettings.gameNumberInLevel[5])
			{
				case 1:  if(!games.game1.activeSelf){ games.game1.SetActive(true); } break;
				case 2:  if(!games.game2.activeSelf){ games.game2.SetActive(true); } break;
				case 3:  if(!games.game3.activeSelf){ games.game3.SetActive(true); } break;
				case 4:  if(!games.game4.activeSelf){ games.game4.SetActive(true); } break;
		 		case 5:  if(!games.game5.activeSelf){ games.game5.SetActive(true); } break;
				case 6:  if(!games.game6.activeSelf){ games.game6.SetActive(true); } break;
				default: break;
			} 
		}
		#endregion 
		
		#region LEVEL 6 ->MENU 100 RESUME GAMES
		else if(GeneralSettings.currentLevel == 6)
		{
			switch(GeneralSettings.gameNumberInLevel[6])
			{
				case 1: if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } break; 
				default: break;
			} 
		}
		#endregion 
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Polls once per frame and sets the flags only once both the pause and penalty menus report
	/// inactive. Only then does it start a fresh clock for the current level.
	/// </summary>
	IEnumerator WaitForPauseMenuToClose()
	{
		do
		{
			yield return null;
		} 
		while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		// Playtimer continues from the stored playTime, and CountdownTimer from the stored
		// timeInt, so time already shown is kept.
		if (GeneralSettings.currentLevel == 5)
		{ 
			StartCoroutine(Playtimer()); //for level 4: menu 1-99
		} 
		else if(GeneralSettings.currentLevel == 6)
		{
			StartCoroutine(CountdownTimer()); //for level 4: menu 100 
		} 
	}
	
	//change objects to find
	public void ChangeObjectInList(string key, string value)
	{
		// Matches by displayed text against the slots in order 1 to 4. Only the first matching
		// slot is replaced; if no slot matches, nothing changes and no collider is enabled.
		if (items.item1text.text.Equals(value)) 
		{ 
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		}  
		else if (items.item2text.text.Equals(value)) 
		{ 
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		} 
		else if (items.item3text.text.Equals(value)) 
		{ 
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
		} 
		else if (items.item4text.text.Equals(value)) 
		{ 
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
		}
	}
	
	private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
	{
		// An empty dictionary means nothing is left to show, so the slot is cleared and plays its
		// disappear animation.
		if (hiddenObjectsDictionary.Count > 0) 
		{
			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play("ItemsAnimation");
		} 
		else 
		{
			itemText.text = string.Empty; 
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
		} 
		// Enables the collider for the same first entry whose value was just shown, then removes
		// that entry.
		EnableCollider();
	}
	
	//enable the collider of the next item that players need to find and remove it from the dictionary
	public void EnableCollider()
	{
		if (hiddenObjectsDictionary.Count > 0) 
		{
			// Maps each key to a scene object from Object_1 to Object_42, found by
			// GameObject.Find, which only finds active objects. A key without a case enables
			// nothing but is still removed below.
			switch (hiddenObjectsDictionary.First().Key)
			{
		      	case "Clock": GameObject.Find("Object_1").collider2D.enabled = true; break;
		      	case "Grapes": GameObject.Find("Object_2").collider2D.enabled = true; break;
		      	case "Jukebox": GameObject.Find("Object_3").collider2D.enabled = true; break;
		      	case "TV": GameObject.Find("Object_4").collider2D.enabled = true; break;
		      	
				case "Teddy Bear": GameObject.Find("Object_5").collider2D.enabled = true; break;
				case "Rugby Ball": GameObject.Find("Object_6").collider2D.enabled = true; break;
				case "Walkie Talkie": GameObject.Find("Object_7").collider2D.enabled = true; break;
				case "Rope": GameObject.Find("Object_8").collider2D.enabled = true; break;
		      
				case "Key": GameObject.Find("Object_9").collider2D.enabled = true; break;
				case "Helmet": GameObject.Find("Object_10").collider2D.enabled = true; break;
				case "Samurai Statue": GameObject.Find("Object_11").collider2D.enabled = true; break;
				case "Sword": GameObject.Find("Object_12").collider2D.enabled = true; break;
		     
				case "Poison": GameObject.Find("Object_13").collider2D.enabled = true; break;
				case "Mallet": GameObject.Find("Object_14").collider2D.enabled = true; break;
				case "Target": GameObject.Find("Object_15").collider2D.enabled = true; break;
				case "Parrot": GameObject.Find("Object_16").collider2D.enabled = true; break;
		     
				case "Tulip": GameObject.Find("Object_17").collider2D.enabled = true; break;
				case "Security Camera": GameObject.Find("Object_18").collider2D.enabled = true; break;
				case "Wreath": GameObject.Find("Object_19").collider2D.enabled = true; break;
				case "Sun": GameObject.Find("Object_20").collider2D.enabled = true; break;
		     
				case "Umbrella": GameObject.Find("Object_21").collider2D.enabled = true; break;
				case "Hookah": GameObject.Find("Object_22").collider2D.enabled = true; break;
				case "CD": GameObject.Find("Object_23").collider2D.enabled = true; break;
				case "License Plate": GameObject.Find("Object_24").collider2D.enabled = true; break;
  
				case "Heart": GameObject.Find("Object_25").collider2D.enabled = true; break;
				case "Chainsaw": GameObject.Find("Object_26").collider2D.enabled = true; break;
				case "Teapot": GameObject.Find("Object_27").collider2D.enabled = true; break;
				case "Beer": GameObject.Find("Object_28").collider2D.enabled = true; break;

				case "Mask": GameObject.Find("Object_29").collider2D.enabled = true; break;
				case "Lemon": GameObject.Find("Object_30").collider2D.enabled = true; break;
				case "Swordfish": GameObject.Find("Object_31").collider2D.enabled = true; break;
				case "Crossbow": GameObject.Find("Object_32").collider2D.enabled = true; break;

				case "Ship Wheel": GameObject.Find("Object_33").collider2D.enabled = true; break;
				case "Bottle": GameObject.Find("Object_34").collider2D.enabled = true; break;
				case "Robot": GameObject.Find("Object_35").collider2D.enabled = true; break;
				case "Indian": GameObject.Find("Object_36").collider2D.enabled = true; break;

				case "Ice Skate": GameObject.Find("Object_37").collider2D.enabled = true; break; 
				case "Tank Toy": GameObject.Find("Object_38").collider2D.enabled = true; break;
				case "Wooden Doll": GameObject.Find("Object_39").collider2D.enabled = true; break; 
				case "Billiard Ball": GameObject.Find("Object_40").collider2D.enabled = true; break; 
					
				case "Hamburger": GameObject.Find("Object_41").collider2D.enabled = true; break;
				case "Buddha": GameObject.Find("Object_42").collider2D.enabled = true; break;
			}
			// No change happens to the dictionary between the switch and here, so First() returns
			// the same entry that was just handled.
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}
	}


	#region Combo-POINTS-TIMER-redness-INACTIVITY
	public void AddScore(int pointsPerObject)
	{
		// For example, with combo3x set and 10 points per object, 30 is added; with no flag set,
		// 10 is added.
		if (combos.combo2x) 
		{ 
			pointsSum = pointsSum + (2 * pointsPerObject);
		} 
		else if (combos.combo3x) 
		{ 
			pointsSum = pointsSum + (3 * pointsPerObject);
		} 
		else if (combos.combo4x) 
		{
			pointsSum = pointsSum + (4 * pointsPerObject);
		} 
		else if (combos.combo5x) 
		{
			pointsSum = pointsSum + (5 * pointsPerObject);
		} 
		else if (combos.combo6x) 
		{
			pointsSum = pointsSum + (6 * pointsPerObject);
		} 
		else 
		{
			pointsSum = pointsSum + (1 * pointsPerObject);
		}
		// Mirrors the total into GeneralSettings so other scripts read the same score.
		GeneralSettings.pointsSum = pointsSum;
	}

	public void FillCombo()
	{ 
		// An empty bar starts 2x. Each later find while the bar is partly drained refills it and
		// steps up one multiplier, and 6x stays at 6x. If the bar is still exactly full, no branch
		// matches and the multiplier stays the same.
		if (numberOfHiddenObjects > 0)
		{
			if (combos.comboFull.fillAmount == 0) //mozda se dogodi da je slucajno poslednji objekat, te da p0kus is negativnim bodovima, a nemaju ni jedan objekat na ekranu
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = true;
			} 
			else if (combos.comboFull.fillAmount < 1 && combos.combo2x == true)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = false;
				combos.combo3x = true;
			} 
			else if (combos.comboFull.fillAmount < 1 && combos.combo3x == true)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			} 
			else if (combos.comboFull.fillAmount < 1 && combos.combo4x == true)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			} 
			else if (combos.comboFull.fillAmount < 1 && combos.combo5x == true)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			} 
			else if (combos.comboFull.fillAmount < 1 && combos.combo6x == true)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			} 
		}
		// The sound and the inactivity reset happen even when no combo change is made.
		SoundManager.Instance.SoundCorrectPlay();
		hints.hintInactivityTime = 10;//reset button hint time
	}
	
	/// <summary>
	/// Subtracts a third of Time.deltaTime, so if called every frame a full bar empties in about 3
	/// seconds. Image.fillAmount stays within 0 to 1, and reaching 0 clears every multiplier.
	/// </summary>
	public void ComboByTime() //kolicina bodova u komboui-ju se smanjuje stalno
	{
		if (combos.combo2x == true)
		{
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0)
			{ 
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} 
		else if (combos.combo3x == true) 
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) 
			{ 
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} 
		else if (combos.combo4x == true) 
		{ 
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) 
			{ 
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} 
		else if (combos.combo5x == true) 
		{ 
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;

			if (combos.comboFull.fillAmount <= 0) 
			{ 
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} 
		else if (combos.combo6x == true) 
		{ 
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (1f / 3) * Time.deltaTime;
			
			if (combos.comboFull.fillAmount <= 0) 
			{ 
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else 
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}
	
	public void WrongAnswer()
	{
		isWrongAnswer = true;
		// The window is set to 2 before the test, so the test passes and every call adds one miss.
		timerForWrongAnswers = 2;
		if (timerForWrongAnswers >= 0)
		{
			numberOfWrongAnswers++;
		}
		
		// The ray origin gives the world position under the pointer; the marker is placed there at
		// z 20.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 rayOrigin = ray.origin;

		GameObject wrongAnswer;
		wrongAnswer = WrongAnswerObjectPooler.instance.GetPooledObject(); 
		
		// With no pooled marker free, the method returns before the sound, combo reset and hint
		// hide, but the miss is already counted.
		if (wrongAnswer == null) { return; } 
		wrongAnswer.transform.position = new Vector3(rayOrigin.x, rayOrigin.y, 20f);
		wrongAnswer.transform.rotation = transform.rotation;
		wrongAnswer.SetActive(true);  

		SoundManager.Instance.SoundWrongPlay();
		ResetCombo();
		DisableHint();
	}
	
	public void ResetWrongAnswers()
	{
		if (numberOfWrongAnswers > 0)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			// Hides every active WrongAnswer marker so the pool can hand them out again.
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			
			if (wrongArray != null)
			{
				for (int i = wrongArray.Length - 1; i >= 0; i--)
				{
					wrongArray[i].SetActive(false);
				}
			}
			else
			{
				Debug.LogWarning("wrongArray is null: " + wrongArray);
			}
		}
	}
	
	public void PauseGameOnFiveWrongAnswers()
	{
		// The counters are cleared before pausing, so the next frame's Update does not trigger the
		// penalty again.
		if (numberOfWrongAnswers >= 5)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			PauseGame();
			
			// The penalty menu replaces the normal pause menu that PauseGame just showed.
			if (menus.pauseMenu.activeSelf) { menus.pauseMenu.SetActive(false); }
			
			menuManager.ShowMenu(menus.penaltyPauseMenu);
			
			// SendMessage calls Start on every component of that GameObject, so the penalty menu
			// runs its start logic again for each penalty.
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		} 
	}
	
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0;
	}
	#endregion

	#region HINT
	//hint put to this script, for easier implementation of coins counting, update,  disabling etc.. if it had separate script, we would have problems with communication and frequent calls
	public void Hint()
	{
		// While a hint is already shown, no coins are spent; only the combo reset and click sound
		// below still happen.
		if ((!hints.hintOn))
		{
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				// The new coin total is saved to PlayerPrefs immediately after the deduction.
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.Save();
				
				// Can only enable the button; whether it becomes disabled depends on HintTheObject
				// placing a marker.
				CheckCoinsForHint();
				HintTheObject();
			}
			else
			{
				Debug.LogWarning("coins<: ");
				BuyCoins(); //nemamo dovoljno novca za hint ---> kupi coins
			}
		}

		//reset combo
		ResetCombo();
		SoundManager.Instance.SoundClickPlay();
	}

	private void HintTheObject()
	{
		// The first child of HiddenObjects with an enabled collider is the current target, because
		// EnableCollider turns on one collider per found item.
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		int count = hiddenObjects.transform.childCount; //obavezamo count != null
		
		for (int i = 0; i < count; i++)//umesto obicne ftke sad koristimo pooling
		{
			if (hiddenObjects.transform.GetChild(i).collider2D.enabled == true)
			{
				GameObject hintObject;
				hintObject = HintObjectPooler.instance.GetPooledObject(); 
				
				// With no pooled hint free, hintOn stays false and the button stays usable.
				if (hintObject == null) { return; } 
				
				hints.hintOn = true;
				
				// The marker copies the target's x, y and rotation and sits at z 20, like the
				// wrong-answer markers.
				hintObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
				hintObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
				hintObject.SetActive(true);

				// The button is disabled only when the marker actually appears in the hierarchy.
				if (hintObject.activeInHierarchy) //na primer Saksija-ide dalje, a Holder-stane na vreme
				{
					DisableBtnHint();
				}
				
				break;
			} 
		}
	}
	
	public void DisableHint()
	{ 
		// Resets both hint timers to their defaults and hides every active Hint-tagged marker. It
		// then re-enables the button whatever the coin count.
		hints.hintOn = false;
		hints.hintDisableTime = 5;
		hints.hintInactivityTime = 10; //10 sekundi nakon iskjucivanja hinta, ukljucuje se animacija Waking
		
		GameObject[] hintArray = GameObject.FindGameObjectsWithTag("Hint");
		
		for (int i = hintArray.Length- 1; i >= 0; i--)
		{
			hintArray[i].SetActive(false);
		}
		
		hints.hintInactivityTime = 10; //10 sekundi nakon iskjucivanja hinta, ukljucuje se animacija Waking
		EnableBtnHint();
	}
	
	private void CheckCoinsForHint()
	{
		// With too few coins the button is left in whatever state it already has.
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint();
		} else { 
		} 
	}
	
	private void EnableBtnHint()
	{
		hints.btnHint.interactable = true;
	}
	
	private void DisableBtnHint()
	{ 
		hints.btnHint.interactable = false; 
	} 

	private void BuyCoins()
	{
		// Only a UnityException is caught and logged; other exceptions pass to the caller.
		try
		{
			menuManager.ShowMenu(menus.videoForCoinsMenu);

			// Both flags change as in a pause. Escape then does nothing, because neither branch of
			// PauseGameOnBackspace matches while the buy-coins menu is open.
			Variables.startGame = false;
			Variables.pauseOn = true; 
			// The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
			StopAllCoroutines();
			
			#region HIDE GAMES
			// The game is hidden immediately here, while a pause waits for the menu animation
			// first.
			if (GeneralSettings.currentLevel == 5)
			{
				switch(GeneralSettings.gameNumberInLevel[5])
				{
					case 1: if(games.game1.activeSelf){ games.game1.SetActive(false); } break;
					case 2: if(games.game2.activeSelf){ games.game2.SetActive(false); } break;
					case 3: if(games.game3.activeSelf){ games.game3.SetActive(false); } break;
					case 4: if(games.game4.activeSelf){ games.game4.SetActive(false); } break;
			 		case 5: if(games.game5.activeSelf){ games.game5.SetActive(false); } break;
					case 6: if(games.game6.activeSelf){ games.game6.SetActive(false); } break;
					default: break;
				} 
			}
			else if(GeneralSettings.currentLevel == 6)
			{
				switch(GeneralSettings.gameNumberInLevel[6])
				{
					case 1: if(games.gameTA.activeSelf){ games.gameTA.SetActive(false);} break;
					default: break;
				}
			}
			else
			{

			}
			#endregion

			ResetCombo();
			DisableHint();
			
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
		}
		catch (UnityException ex)
		{
			Debug.LogError("ex.Message: " + ex.Message);
		}
	}
	
	//ukoliko je odgovorio da zeli da igra video, pokreci unity video
	public void VideoForCoinsYes()
	{
		// The ad call is made, and this method then resumes the game straight away without waiting
		// for a result.
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins(); 

		// The flags are set before the clock starts so its loop condition passes.
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		#region REINICIRAJ IGRE
		if (GeneralSettings.currentLevel == 5)
		{
			switch(GeneralSettings.gameNumberInLevel[5])
			{
				case 1:  if(!games.game1.activeSelf){ games.game1.SetActive(true); } break;
				case 2:  if(!games.game2.activeSelf){ games.game2.SetActive(true); } break;
				case 3:  if(!games.game3.activeSelf){ games.game3.SetActive(true); } break;
				case 4:  if(!games.game4.activeSelf){ games.game4.SetActive(true); } break;
		 		case 5:  if(!games.game5.activeSelf){ games.game5.SetActive(true); } break;
				case 6:  if(!games.game6.activeSelf){ games.game6.SetActive(true); } break;
				default: break;
			}
			// Continues from the stored playTime; the level 6 branch continues from the stored
			// timeInt.
			StartCoroutine(Playtimer()); 
		}	
		else if(GeneralSettings.currentLevel == 6)
		{
			switch(GeneralSettings.gameNumberInLevel[6])
			{
				case 1: if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } break; 
				default: break;
			}
			StartCoroutine(CountdownTimer());
		}
		else
		{

		}
		#endregion
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay(); 
		// The gameplay menu is shown last, after the game and music have restarted.
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
	public void VideoForCoinsNo()
	{  
		// Same resume steps as VideoForCoinsYes, without the ad call.
		Variables.startGame = true;
		Variables.pauseOn = false;

		#region REINICIRAJ IGRE
		if (GeneralSettings.currentLevel == 5)
		{
			switch(GeneralSettings.gameNumberInLevel[5])
			{
				case 1:  if(!games.game1.activeSelf){ games.game1.SetActive(true); } break;
				case 2:  if(!games.game2.activeSelf){ games.game2.SetActive(true); } break;
				case 3:  if(!games.game3.activeSelf){ games.game3.SetActive(true); } break;
				case 4:  if(!games.game4.activeSelf){ games.game4.SetActive(true); } break;
		 		case 5:  if(!games.game5.activeSelf){ games.game5.SetActive(true); } break;
				case 6:  if(!games.game6.activeSelf){ games.game6.SetActive(true); } break;
				default: break;
			}
			StartCoroutine(Playtimer()); 
		}	
		else if(GeneralSettings.currentLevel == 6)
		{
			switch(GeneralSettings.gameNumberInLevel[6])
			{
				case 1: if(!games.gameTA.activeSelf){ games.gameTA.SetActive(true); } break; 
				default: break;
			}
			StartCoroutine(CountdownTimer());
		}
		else
		{

		}
		#endregion
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	#endregion

	//used just for Thai font adjustment
	public string RaycastFunct2D(Vector3 v)
	{ 
		// Converting to Vector2 drops z, and a raycast with a zero direction only hits a collider
		// lying at that point.
		Vector2 origin = Camera.main.ScreenToWorldPoint(v);
		RaycastHit2D hit = Physics2D.Raycast( origin, Vector2.zero);
		
		
		if (hit.collider != null) {
			// Returns the hit object's name, or an empty string when nothing is under the point.
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
