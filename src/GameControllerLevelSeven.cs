/*
 * Runs one play session of a world-2 level. Awake resets the score and counters, hides every menu
 * and game, and turns on only the game that GeneralSettings picks for level 2 (coloring) or level
 * 3 (trace and write). It then schedules StartGame. The static flags Variables.startGame and
 * Variables.pauseOn gate Update and the clock coroutines. Pausing, the penalty and the coins video
 * menu clear startGame so the clocks stop, and ResumeGame, VideoForCoinsYes and VideoForCoinsNo
 * set it again and restart the clock. Public methods keep the item list, score, combo,
 * wrong-answer count and coin-paid hints up to date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelSeven : MonoBehaviour
{		
	/// <summary>
	/// Holds the penalty menu script, which PauseGameOnFiveWrongAnswers restarts by message.
	/// </summary>
	[System.Serializable]
	public class ScriptsL7
	{
		public PenaltyPauseMenu penaltyPauseMenuScript;
	}

	[System.Serializable]
	public class ItemsL7
	{
		/// <summary>
		/// The four list slots. Each text shows one object name still to find, and its holder plays
		/// the slot's appear or disappear animation in SetAndRemoveText.
		/// </summary>
		public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
		public Text item1text, item2text, item3text, item4text;
	}

	/// <summary>
	/// The fill of comboFull is both the combo bar and its timer: FillCombo sets it to 1 and
	/// ComboByTime drains it. The flags choose the multiplier in AddScore, and each FillCombo step
	/// sets one flag and clears the lower ones.
	/// </summary>
	[System.Serializable]
	public class CombosL7
	{
		public Image comboFull;
		public bool combo2x, combo3x, combo4x, combo5x, combo6x;
	}

	[System.Serializable]
	public class GamesL7
	{
		public GameObject game1, game2, game3, game4, game5, game6, gameTA;
	}

	[System.Serializable]
	public class MenusL7
	{
		public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
	}

	/// <summary>
	/// hintDisableTime is how long a shown hint stays (1.5 s) and hintInactivityTime is how long
	/// the button waits before it nudges (10 s). Both are reset to these values in several methods,
	/// so a change to either value must be made at every reset. The two state fields are Animator
	/// hashes set in Awake.
	/// </summary>
	[System.Serializable]
	public class HintL7
	{
		public GameObject buttonHintAnimHolder;
		public Button btnHint;
		public bool hintOn;
		public float hintDisableTime, hintInactivityTime;
		public Animator lostCoinsAnimator;
		public int buyCoinsState, lostCoinsState;
	}

	[System.Serializable]
	public class BingoL7
	{
		/// <summary>
		/// Set in Awake to the hash of the state "Base Layer.Bingo2Animation".
		/// </summary>
		public int bingoStateHash;
	}

	public ScriptsL7 scripts;
	public ItemsL7 items;
	public CombosL7 combos;
	public GamesL7 games;
	public MenusL7 menus;
	public HintL7 hints;
	
	public BingoL7 bingos;
	public MenuManager menuManager;
	
	/// <summary>
	/// playTime counts seconds up for level 2. minutes and seconds hold the split of whichever
	/// clock is running and are shared by both coroutines.
	/// </summary>
	int playTime = 0;
	int minutes;
	int seconds;
	public Text timeText;
	
	//Items
	GameObject item1;
	GameObject item2;
	GameObject item3;
	GameObject item4;
	Text item1text;
	Text item2text;
	Text item3text;
	Text item4text;
	
	[HideInInspector]
	public int pointsSum = 0;
	[HideInInspector]
	public int numberOfHiddenObjects = 0;
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;
	[HideInInspector]
	public float startGameTime;
	
	//WrongAnswer
	[HideInInspector]
	public float timerForWrongAnswers;
	/// <summary>
	/// Set by WrongAnswer. While it is set, Update counts the 2 s window down, and it clears when
	/// the window runs out.
	/// </summary>
	bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers = 0;
	
	// countdown timer variable
	int timeInt;
	
	/// <summary>
	/// Seconds left on the level 3 countdown. Awake sets it to 30 and StartGame does not reset it,
	/// so a restarted clock continues from the value left.
	/// </summary>
	public int TimeInt
	{
		get { return timeInt; }
		set { timeInt = value; }
	}
	
	/// <summary>
	/// These slots are matched by index against thaiFonts in ChangeFontForThai. Only indices 0 to 2
	/// are compared, and any other font becomes index 0.
	/// </summary>
	public Font[] normalFonts; //0- Normal, 1- Bold, 2- Bold dropShadow, 3- Normal dropShadow
	public Font[] thaiFonts; //0- Normal, 1- Bold, 2- Bold dropShadow, 3- Normal dropShadow
	/// <summary>
	/// Guards ChangeFontForThai so each direction of the swap runs only once per change of
	/// language.
	/// </summary>
	public bool usingThaiFont = false;
	
//Awake () and Start ()
//-----------------------------------------------------------------------------
	void Awake()
	{
		// Stores the current level in PlayerPrefs and writes it to disk at once.
		PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();
       
		print("game in level "+GeneralSettings.world2CurrentLevel+": "+GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
		
		// Delay in seconds before StartGame, used by the Invoke below.
		startGameTime = 1.25f;
		// Clears the score here and in GeneralSettings so AddScore starts from zero.
		numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0;
		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
		timerForWrongAnswers = 0;
		numberOfWrongAnswers = 0;
		
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
		
		// Level 3 gives 30 s; StartGame shows this as 00:30 before the first tick.
		timeInt = 30;
		
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
		
		// MenuManager initialization
		menuManager.disabledObjects = new GameObject[5];

		// MenuManager gets the five menus it manages. All five are then disabled so none shows
		// until StartGame shows the play menu.
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects[3] = menus.gamePlayMenu;
		menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

		menuManager.DisableObject(menus.pauseMenu);
		menuManager.DisableObject(menus.highScoreMenu);
		menuManager.DisableObject(menus.penaltyPauseMenu);
		menuManager.DisableObject(menus.gamePlayMenu);
		menuManager.DisableObject(menus.videoForCoinsMenu);
		
		// Every game starts hidden. The switch below turns on only the one picked for this level,
		// and an unmatched game number leaves all of them hidden.
		games.game1.SetActive(false);
		games.game2.SetActive(false);
		games.game3.SetActive(false);
		games.game4.SetActive(false);
		games.game5.SetActive(false);
		games.game6.SetActive(false);
		games.gameTA.SetActive(false);
		
		if (GeneralSettings.world2CurrentLevel == 2) //coloring
		{
			switch(GeneralSettings.world2GameNumberInLevel[2])
			{
				case 1:
					if(!games.game1.activeSelf)
					{
						games.game1.SetActive(true);
					}	
					break;
					
				case 2:
					if(!games.game2.activeSelf)
					{
						games.game2.SetActive(true);
					}	
					break;
					
				case 3:
					if(!games.game3.activeSelf)
					{
						games.game3.SetActive(true);
					}	
					break;
					
				case 4:
					if(!games.game4.activeSelf)
					{
						games.game4.SetActive(true);
					}	
					break;
					
				case 5:
					if(!games.game5.activeSelf)
					{
						games.game5.SetActive(true);
					}	
					break;
					
				case 6:
					if(!games.game6.activeSelf)
					{
						games.game6.SetActive(true);
					}	
					break;
			}
		}
		else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
		{
			// Level 3 has one game; only game number 1 turns gameTA on.
			switch(GeneralSettings.world2GameNumberInLevel[3])
			{
				case 1:
					if(!games.gameTA.activeSelf)
					{
						games.gameTA.SetActive(true);
					}	
					break;
			}
		}
		
		Invoke("StartGame", startGameTime);
		
		// Enable buttonHint if there are enough Coins
		CheckCoinsForHint();

		// Sounds
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		
		// Swaps fonts now if Thai is selected; StartGame adjusts the texts again through
		// HelperClass once the menus are shown.
		ChangeFontForThai();
	}
	
	public void ChangeFontForThai()
	{

		// Runs only when the stored language is Thai and the fonts are not yet swapped.
		// usingThaiFont is set first, so a second call does nothing.
		if(PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
		{
			usingThaiFont = true;
			// Resources.FindObjectsOfTypeAll also returns Text components on inactive objects, so
			// hidden menus switch too.
			Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
			for (int i = 0; i < texts.Length; i++)	
			{
				if (texts[i].font == normalFonts[0])
				{
					texts[i].font = thaiFonts[0]; //0- Normal, 1- Bold, 2- Bold dropShadow
				}
				else if (texts[i].font == normalFonts[1])
				{
					texts[i].font = thaiFonts[1]; //0- Normal, 1- Bold, 2- Bold dropShadow
				}
				else if (texts[i].font == normalFonts[2])
				{
					texts[i].font = thaiFonts[2]; //0- Normal, 1- Bold, 2- Bold dropShadow
				}
				else
				{
					// Any other font, including a normal drop-shadow font at index 3, falls back
					// to the plain Thai font.
					texts[i].font = thaiFonts[0]; //0- Normal, 1- Bold, 2- Bold dropShadow
				}
				
				// Each text goes through ThaiFontAdjuster after its font changes.
				texts[i].text = ThaiFontAdjuster.Adjust(texts[i].text);
				
			}
		}
		
		// Reverse swap when the language is no longer Thai. Only the fonts are restored here; the
		// text content stays as it was adjusted.
		if(PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
		{
			usingThaiFont = false;
			
			Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
			for (int i = 0; i < texts.Length; i++)	
			{
				if (texts[i].font == thaiFonts[0])
				{
					texts[i].font = normalFonts[0]; //0- Normal, 1- Bold, 2- Bold dropShadow
				}
				else if (texts[i].font == thaiFonts[1])
				{
					texts[i].font = normalFonts[1]; //0- Normal, 1- Bold, 2- Bold dropShadow
				}
				else if (texts[i].font == thaiFonts[2])
				{
					texts[i].font = normalFonts[2]; //0- Normal, 1- Bold, 2- Bold dropShadow
				}
				else
				{
					texts[i].font = normalFonts[0];
				}
			}
		}
	}
	
	void StartGame()
	{
		// Change Font in case user chosed Thai Language; If not - English Language is default
		HelperClass.AdjustThaiLanguageForAllTextComponents();
		
		// Shows the play menu and sets startGame, so Update's gameplay checks and the clock loops
		// run from here on.
		menuManager.ShowMenu(menus.gamePlayMenu);
		Variables.startGame = true;

		// Reset Combos
		combos.comboFull.fillAmount = 0;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		// Only the elapsed-time fields are cleared; timeInt keeps the countdown value set in
		// Awake.
		playTime = seconds = minutes = 0;
		
		if (GeneralSettings.world2CurrentLevel == 2) //coloring
		{
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
		{
			// Shows 00:30 before the first tick; the countdown shows 00:29 one second later.
			timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
			StartCoroutine(CountdownTimer());
		}
	}
//-----------------------------------------------------------------------------	
//Update()
//-----------------------------------------------------------------------------	
	void Update()
	{
		// The gameplay checks run only while play is on. The Escape check below runs every frame
		// so it can also resume a paused game.
		if(Variables.startGame)
		{
			// Check btnHints Inactivity for 10 sec
			HintBtnInactivity();
			
			// Disable Hint after some seconds
			DisableHintAfterSeconds();
			
			// Penalty; Pause game after 5 wrong answers
			if(isWrongAnswer)
				timerForWrongAnswers -= Time.deltaTime;
			// Wrong answers add up only while each comes within 2 s of the one before. At 0 s, 1.5
			// s and 3 s the count reaches 3, but a 2.1 s gap lets the timer reach zero and clears
			// the count.
			if(timerForWrongAnswers <= 0)
			{
				timerForWrongAnswers = 0;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
			
			// Checked every frame after the window update, so a fifth counted miss triggers the
			// penalty on the next Update.
			PauseGameOnFiveWrongAnswers();
		}
		
		PauseGameOnBackspace();
	}
	
	void PauseGameOnBackspace()
	{
		// Escape pauses during play. While pauseOn is set (pause, penalty or coins video menu), it
		// calls ResumeGame instead. With neither flag set it does nothing.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Variables.startGame)
			{
				PauseGame();
			}
			else if(Variables.pauseOn)
			{
				ResumeGame();
			}
		}
	}
	
	IEnumerator Playtimer() 
	{
		// Counts up once per second while play is on and shows mm:ss; for example, playTime 125
		// shows 02:05. Minutes wrap at 60, so 3600 s shows 00:00. The flag is checked only before
		// each wait, so a pause that starts mid-wait still lets one last tick through unless the
		// coroutine is stopped.
		while(Variables.startGame)
		{  
	   		//increament your time
	   		yield return new WaitForSeconds(1);
	   		playTime++;
	    
	   		//update your j frame with the playTime 
	   		seconds = playTime % 60;
	   		minutes = (playTime / 60) % 60;
			timeText.text= string.Format("{0:00}:{1:00}", minutes, seconds);
		}
	}
//---	
	IEnumerator CountdownTimer() 
	{
		// Ticks once per second while play is on; timeInt 30 shows 00:29 after one tick. The clock
		// sound plays on ticks that begin at 5 down to 1, so it is heard while the display goes
		// from 00:04 to 00:00.
		while(Variables.startGame)
		{  
	   		//wait, then decrement your time. preferably in Single seconds
	   		yield return new WaitForSeconds(1);
			if(timeInt > 0)
			{
				if(timeInt <= 5 && timeInt > 0)
					SoundManager.Instance.ClockPlay();
				
				timeInt--;
			    //update your j frame with the playTime 
			   	seconds = timeInt % 60;
			   	minutes = (timeInt / 60) % 60;
				
				timeText.text = String.Format ("{0:00}:{1:00}", minutes, seconds);
			}
			else
			{
				// Once the count is 0 it stays there. Every later tick while play is on rewrites
				// the display with 0 seconds and plays the end sounds again.
				timeText.text = String.Format ("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop();
				SoundManager.Instance.ClockEndPlay();
			}
		}
	}
//-----------------------------------------------------------------------------	
	void HintBtnInactivity()
	{
		// Counts the 10 s down only while no hint is shown and the player can afford one. On the
		// first frame after it drops below zero, the button animation and sound play and the 10 s
		// restarts. With a hint showing or too few coins, the timer is held at 10.
		if(hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime -= Time.deltaTime;
		}
		else if(!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			
			hints.hintInactivityTime = 10f;
		}
		else if(hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime = 10f;
		}
	}
//-----------------------------------------------------------------------------
// Disable Hint after some seconds
	void DisableHintAfterSeconds()
	{
		// A shown hint stays for hintDisableTime (1.5 s). Then every object tagged Hint is hidden,
		// both timers go back to their starting values, and the button is enabled again if there
		// are enough coins.
		if(hints.hintOn)
		{
			hints.hintDisableTime -= Time.deltaTime;
			if(hints.hintDisableTime <= 0)
			{
				hints.hintOn = !hints.hintOn;
				
				// HintArray
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				for (int i = 0; i < hintsArray.Length; i++)
				{
					hintsArray[i].SetActive(false);
				}
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 1.5f;
				
				// Enable buttonHint if there are enough Coins
				CheckCoinsForHint();
			}
		}
	}
//---	
	public IEnumerator WaitForAnimation(Animator animator)
	{
	    // Waits at least one frame so the Animator has entered the menu state. It then waits until
	    // layer 0 finishes one pass, and only then hides the game.
	    // A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
	    do 
		{
		    yield return null;
		}
		while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);
	   
	    // Hides only the game that Awake turned on for this level and game number.
	    if (GeneralSettings.world2CurrentLevel == 2) //coloring
		{
			switch(GeneralSettings.world2GameNumberInLevel[2])
			{
				case 1:
						games.game1.SetActive(false);
					break;
					
				case 2:
						games.game2.SetActive(false);
					break;
					
				case 3:
						games.game3.SetActive(false);
					break;
					
				case 4:
						games.game4.SetActive(false);
					break;
					
				case 5:
						games.game5.SetActive(false);
					break;
					
				case 6:
						games.game6.SetActive(false);
					break;
			}
		}
		else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
		{
			switch(GeneralSettings.world2GameNumberInLevel[3])
			{
				case 1:
						games.gameTA.SetActive(false);
					break;
			}
		}
		
		// Stops the clock coroutines, so a paused level keeps its time until a resume restarts the
		// clock.
		StopAllCoroutines();
		ResetCombo();
		DisableHint();
		
		//Sounds
		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
//-----------------------------------------------------------------------------
// Pause and Continue		
	public void PauseGame()
	{
		// The game itself is hidden only after the menu animation ends in WaitForAnimation, not
		// here.
		menuManager.ShowMenu(menus.pauseMenu);

		// Clearing startGame stops Update's gameplay checks and ends the clock loops at their next
		// tick.
		Variables.startGame = false;
		Variables.pauseOn = true;
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
		
		BannerAndInterstital.Instance.ShowBanner();
	}
	
	public void ResumeGame()
	{
		BannerAndInterstital.Instance.HideBanner();
		
		menuManager.ShowMenu(menus.gamePlayMenu);

		// Ends a pause wait or a clock that is still running, so only the clock started once
		// the menus have closed counts.
		StopAllCoroutines();
		StartCoroutine(WaitForPauseMenuToClose());

		// Shows again the same game that Awake chose for this level and game number.
		if (GeneralSettings.world2CurrentLevel == 2) //coloring
		{
			switch(GeneralSettings.world2GameNumberInLevel[2])
			{
				case 1:
						if(!games.game1.activeSelf)
						{
							games.game1.SetActive(true);
						}
					break;
					
				case 2:
						if(!games.game2.activeSelf)
						{
							games.game2.SetActive(true);
						}
					break;
					
				case 3:
						if(!games.game3.activeSelf)
						{
							games.game3.SetActive(true);
						}
					break;
					
				case 4:
						if(!games.game4.activeSelf)
						{
							games.game4.SetActive(true);
						}
					break;
					
				case 5:
						if(!games.game5.activeSelf)
						{
							games.game5.SetActive(true);
						}
					break;
					
				case 6:
						if(!games.game6.activeSelf)
						{
							games.game6.SetActive(true);
						}
					break;
			}
		}
		else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
		{
			switch(GeneralSettings.world2GameNumberInLevel[3])
			{
				case 1:
						if(!games.gameTA.activeSelf)
						{
							games.gameTA.SetActive(true);
						}
					break;
			}
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	IEnumerator WaitForPauseMenuToClose()
	{
		// Waits at least one frame, then until neither the pause menu nor the penalty menu is
		// active, before play resumes. The restarted clock continues from playTime or timeInt as
		// they were left.
		do 
        {
        	yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.world2CurrentLevel == 2) //coloring
		{
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
		{
			StartCoroutine(CountdownTimer());
		}
	}
//-----------------------------------------------------------------------------
	public void ChangeObjectInList(string key, string value)
	{
		// Compares value with the four slots in order and refills only the first slot that shows
		// it; a value found in no slot changes nothing.
		if(items.item1text.text.Equals(value))
		{
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		}
		else if(items.item2text.text.Equals(value))
		{
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		}
		else if(items.item3text.text.Equals(value))
		{
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
		}
		else if(items.item4text.text.Equals(value))
		{
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
		}
	}
	
	void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
	{
		// Takes the name from the First() entry; EnableCollider then enables the object for that
		// same entry and removes it. Calling them in this order keeps the slot text and the
		// clickable object matched. With an empty dictionary, the slot is cleared and plays its
		// disappear animation.
		if(hiddenObjectsDictionary.Count > 0)
		{
			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play("ItemsAnimation");
		}
		else
		{
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
		}
		EnableCollider();
	}

	public void EnableCollider()
	{
		// Maps the key of the First() entry to its scene object, Object_1 to Object_42, and
		// enables that object's 2D collider, then removes the entry. A key not in the switch
		// enables nothing but is still removed. An empty dictionary does nothing.
		if(hiddenObjectsDictionary.Count > 0)
		{
			switch(hiddenObjectsDictionary.First().Key)
			{
			case "Grapes":
				GameObject.Find("Object_1").collider2D.enabled = true;
				break;
			case "Nest":
				GameObject.Find("Object_2").collider2D.enabled = true;
				break;
			case "Angel":
				GameObject.Find("Object_3").collider2D.enabled = true;
				break;
			case "Target":
				GameObject.Find("Object_4").collider2D.enabled = true;
				break;
			case "Dolphin":
				GameObject.Find("Object_5").collider2D.enabled = true;
				break;
			case "Triangle":
				GameObject.Find("Object_6").collider2D.enabled = true;
				break;
			case "Parrot":
				GameObject.Find("Object_7").collider2D.enabled = true;
				break;
			case "Handsaw":
				GameObject.Find("Object_8").collider2D.enabled = true;
				break;
			case "Teddy Bear":
				GameObject.Find("Object_9").collider2D.enabled = true;
				break;	
			case "Helmet":
				GameObject.Find("Object_10").collider2D.enabled = true;
				break;
			case "Bell":
				GameObject.Find("Object_11").collider2D.enabled = true;
				break;
			case "Paintbrush":
				GameObject.Find("Object_12").collider2D.enabled = true;
				break;
			case "Clock":
				GameObject.Find("Object_13").collider2D.enabled = true;
				break;	
			case "Picnic Basket":
				GameObject.Find("Object_14").collider2D.enabled = true;
				break;
			case "Watermelon":
				GameObject.Find("Object_15").collider2D.enabled = true;
				break;
			case "Yellow Roses":
				GameObject.Find("Object_16").collider2D.enabled = true;
				break;
			case "Pitcher":
				GameObject.Find("Object_17").collider2D.enabled = true;
				break;	
			case "Horse":
				GameObject.Find("Object_18").collider2D.enabled = true;
				break;
			case "Accordion":
				GameObject.Find("Object_19").collider2D.enabled = true;
				break;
			case "Bottle of Wine":
				GameObject.Find("Object_20").collider2D.enabled = true;
				break;
			case "Bow":
				GameObject.Find("Object_21").collider2D.enabled = true;
				break;		
			case "White Umbrella":
				GameObject.Find("Object_22").collider2D.enabled = true;
				break;
			case "Harp":
				GameObject.Find("Object_23").collider2D.enabled = true;
				break;	
			case "Binoculars":
				GameObject.Find("Object_24").collider2D.enabled = true;
				break;
			case "Buddha":
				GameObject.Find("Object_25").collider2D.enabled = true;
				break;	
			case "Sword":
				GameObject.Find("Object_26").collider2D.enabled = true;
				break;
			case "Chandelier":
				GameObject.Find("Object_27").collider2D.enabled = true;
				break;
			case "Wrench":
				GameObject.Find("Object_28").collider2D.enabled = true;
				break;		
			case "Eagle":
				GameObject.Find("Object_29").collider2D.enabled = true;
				break;
			case "Mushrooms":
				GameObject.Find("Object_30").collider2D.enabled = true;
				break;	
			case "Cat":
				GameObject.Find("Object_31").collider2D.enabled = true;
				break;
			case "Watering Can":
				GameObject.Find("Object_32").collider2D.enabled = true;
				break;	
			case "Pineapple":
				GameObject.Find("Object_33").collider2D.enabled = true;
				break;
			case "Lion":
				GameObject.Find("Object_34").collider2D.enabled = true;
				break;
			case "Fan":
				GameObject.Find("Object_35").collider2D.enabled = true;
				break;		
			case "Bucket":
				GameObject.Find("Object_36").collider2D.enabled = true;
				break;
			case "Pipe":
				GameObject.Find("Object_37").collider2D.enabled = true;
				break;	
			case "Goblet":
				GameObject.Find("Object_38").collider2D.enabled = true;
				break;
			case "Box":
				GameObject.Find("Object_39").collider2D.enabled = true;
				break;	
			case "Dog":
				GameObject.Find("Object_40").collider2D.enabled = true;
				break;
			case "Fork":
				GameObject.Find("Object_41").collider2D.enabled = true;
				break;
			case "Telescope":
				GameObject.Find("Object_42").collider2D.enabled = true;
				break;		
			}
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}
	}

//-----------------------------------------------------------------------------
	public void AddScore(int pointsPerObject)
	{
		//COMBO pointsSum = 1*  pointsPerObject(10)
		if(combos.combo2x)
		{
			// The multiplier comes from the first combo flag that is set, checked from 2x up. For
			// example, 10 points with combo3x adds 30, and with no flag set it adds 10.
			pointsSum += 2 * pointsPerObject;
		}
		else if(combos.combo3x)
		{
			pointsSum += 3 * pointsPerObject;
		}
		else if(combos.combo4x)
		{
			pointsSum += 4 * pointsPerObject;
		}
		else if(combos.combo5x)
		{
			pointsSum += 5 * pointsPerObject;
		}
		else if(combos.combo6x)
		{
			pointsSum += 6 * pointsPerObject;
		}
		else
		{
			pointsSum += 1 * pointsPerObject;
		}
		// Mirrored into GeneralSettings so other code can read the running total.
		GeneralSettings.world2PointsSum = pointsSum;
	}
	
//-----------------------------------------------------------------------------	
	public void FillCombo()
	{
		// The combo moves only while numberOfHiddenObjects is above zero. A find with an empty bar
		// starts 2x, and a find while the bar is partly drained refills it and moves up one step,
		// up to 6x. A find while the bar is still exactly full changes nothing.
		if(numberOfHiddenObjects > 0)
		{
			if(combos.comboFull.fillAmount == 0)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = true;
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo2x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = false;
				combos.combo3x = true;
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo3x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo4x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo5x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
			else if(combos.comboFull.fillAmount < 1 && combos.combo6x)
			{
				// At 6x the bar is refilled and the multiplier stays at 6x.
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		
		SoundManager.Instance.SoundCorrectPlay();
		
		// Any find restarts the 10 s before the hint button nudges.
		hints.hintInactivityTime = 10f;
	}
	
//-----------------------------------------------------------------------------		
	public void ComboByTime()
	{
		if(combos.combo2x)
		{
			// Each call removes one third of deltaTime from the bar, whatever the multiplier.
			// Called every frame, a full bar lasts 3 s; at 60 frames per second that is about
			// 0.0056 a frame. At 0 all flags clear and AddScore falls back to 1x.
			combos.comboFull.fillAmount -= 1.0f/3 * Time.deltaTime;
			
			// Penalty if the Combo expires
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if(combos.combo3x)
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= 1.0f/3 * Time.deltaTime;
			
			// Penalty if the Combo expires
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if(combos.combo4x)
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= 1.0f/3 * Time.deltaTime;
			
			// Penalty if the Combo expires
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if(combos.combo5x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= 1.0f/3 * Time.deltaTime;
			
			// Penalty if the Combo expires
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if(combos.combo6x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= 1.0f/3 * Time.deltaTime;
			
			// Penalty if the Combo expires
			if(combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}
//-----------------------------------------------------------------------------	
	public void WrongAnswer()
	{
		// Each call opens a fresh 2 s window and adds one to the count that Update checks against
		// five.
		isWrongAnswer = true;
		timerForWrongAnswers = 2.0f;
		if(timerForWrongAnswers >= 0)
		{
			numberOfWrongAnswers++;
		}
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The marker is placed at the origin of the ray through the mouse position, at depth 20,
		// with this object's rotation.
		Vector3 point = ray.origin;
		
		GameObject wrongAnswerObj = WrongAnswerObjectPooler.instance.GetPooledObject(); 
		// With no pooled marker free, the call ends here. The sound, combo reset and hint reset
		// are then skipped, but the count has already risen.
		if (wrongAnswerObj == null) 
		return;
		
		wrongAnswerObj.transform.position = new Vector3(point.x, point.y, 20f);
		wrongAnswerObj.transform.rotation = transform.rotation;
		wrongAnswerObj.SetActive(true);
		
		SoundManager.Instance.SoundWrongPlay();
		
		ResetCombo();
		DisableHint();
	}
	
	public void ResetWrongAnswers()
	{
		// Acts only when misses have been counted: it clears the count and the window, then hides
		// every marker tagged WrongAnswer.
		if(numberOfWrongAnswers > 0)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			if(wrongArray != null)
			{
				for (int i = 0; i < wrongArray.Length; i++)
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
		// Five misses close together pause play behind the penalty menu instead of the pause menu.
		if(numberOfWrongAnswers >= 5)
		{
			// Reset
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;
			
			PauseGame();
				if(menus.pauseMenu.activeSelf)
				{
					menus.pauseMenu.SetActive(false);
				}
			
			menuManager.ShowMenu(menus.penaltyPauseMenu); 
			// SendMessage calls the penalty script's Start by name, so its setup runs again on
			// each penalty rather than once, as Unity's own Start call does.
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		}
	}
//-----------------------------------------------------------------------------	
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0;
	}
//-----------------------------------------------------------------------------
// Hint
	public void Hint()
	{
		// A press while a hint shows spends nothing. Otherwise, with enough coins it pays
		// coinsForHint, saves the balance and shows a hint; without enough coins it opens the
		// coins video menu. Any press clears the combo.
		if(!hints.hintOn)
		{
			if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.Save();
				
				// Layer -1 and time 0 replay the lost-coins animation from its start on every
				// purchase.
				hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0);
				HintTheObject();
			}
			else
			{
				Debug.LogWarning("coins<: ");
				
				BuyCoins();
			}
		}
		
		ResetCombo();
		
		SoundManager.Instance.SoundClickPlay();
	}
	
	void HintTheObject()
	{
		// Marks the first child of HiddenObjects, in child order, whose 2D collider is enabled. A
		// pooled hint goes at that child's x and y at depth 20, the hint is flagged on and the
		// button is disabled. Only one hint is shown per call.
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		if(hiddenObjects != null)
		{
			int hiddenObjectsNumber = hiddenObjects.transform.childCount;
			for (int i = 0; i < hiddenObjectsNumber; i++)
			{
				if(hiddenObjects.transform.GetChild(i).collider2D.enabled)
				{
					GameObject hintObj = HintObjectPooler.instance.GetPooledObject();
					if (hintObj == null) return;
					
					hints.hintOn = true;
					hintObj.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
					hintObj.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
					hintObj.SetActive(true);

					if(hintObj.activeInHierarchy)
					{
						DisableBtnHint();
					}
					
					return;
				}
			}
		}
		else
		{
			Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
		}
	}
	
	public void DisableHint()
	{
		// Puts both hint timers back to 1.5 s and 10 s and hides every Hint marker. The button is
		// then made interactable whatever the coin count; a press without enough coins goes to
		// BuyCoins.
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		if(hintsArray != null)
		{
			for (int i = 0; i < hintsArray.Length; i++)
			{
				hintsArray[i].SetActive(false);
			}
			EnableBtnHint();
		}
		else
		{
			Debug.LogWarning("hintsArray is null: " + hintsArray);
		}
	}
	
	void CheckCoinsForHint()
	{
		// Only ever enables the button; in this class it is turned off only by HintTheObject.
		if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			EnableBtnHint();
		}
	}
	
	void EnableBtnHint()
	{
		hints.btnHint.interactable = true;
	}
	
	void DisableBtnHint()
	{
		hints.btnHint.interactable = false;
	}
//-----------------------------------------------------------------------------	
	void BuyCoins()
	{
		try
		{
			// Pauses play behind the coins video menu: flags set as for a pause, the current game
			// hidden, combo and hint reset, and menu music on. A UnityException along the way is
			// logged, and the steps after the throw are skipped.
			menuManager.ShowMenu(menus.videoForCoinsMenu);
			Variables.startGame = false;
			Variables.pauseOn = true;
			// The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
			StopAllCoroutines();
			
			if (GeneralSettings.world2CurrentLevel == 2) //coloring
			{
				switch(GeneralSettings.world2GameNumberInLevel[2])
				{
					case 1:
						if(games.game1.activeSelf)
						{
							games.game1.SetActive(false);
						}
						break;
						
					case 2:
						if(games.game2.activeSelf)
						{
							games.game2.SetActive(false);
						}
						break;
						
					case 3:
						if(games.game3.activeSelf)
						{
							games.game3.SetActive(false);
						}
						break;
						
					case 4:
						if(games.game4.activeSelf)
						{
							games.game4.SetActive(false);
						}
						break;
						
					case 5:
						if(games.game5.activeSelf)
						{
							games.game5.SetActive(false);
						}
						break;
						
					case 6:
						if(games.game6.activeSelf)
						{
							games.game6.SetActive(false);
						}
						break;
				}
			}
			else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
			{
				switch(GeneralSettings.world2GameNumberInLevel[3])
				{
					case 1:
						if(games.gameTA.activeSelf)
						{
							games.gameTA.SetActive(false);
						}
						break;
				}
			}
			
			ResetCombo();
			DisableHint();
			
			//Sounds
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
		}
		catch (UnityException ex)
		{
			Debug.LogError("ex.Message: " + ex.Message);
		}
	}
	
	public void VideoForCoinsYes()
	{
		// Starts the rewarded video, then resumes at once. The flags are set, the game is shown
		// again and the level clock restarts from where it stopped.
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.world2CurrentLevel == 2) //coloring
		{
			switch(GeneralSettings.world2GameNumberInLevel[2])
			{
				case 1:
						if(!games.game1.activeSelf)
						{
							games.game1.SetActive(true);
						}	
					break;
					
				case 2:
						if(!games.game2.activeSelf)
						{
							games.game2.SetActive(true);
						}
					break;
					
				case 3:
						if(!games.game3.activeSelf)
						{
							games.game3.SetActive(true);
						}
					break;
					
				case 4:
						if(!games.game4.activeSelf)
						{
							games.game4.SetActive(true);
						}
					break;
					
				case 5:
						if(!games.game5.activeSelf)
						{
							games.game5.SetActive(true);
						}
					break;
					
				case 6:
						if(!games.game6.activeSelf)
						{
							games.game6.SetActive(true);
						}
					break;
			}
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
		{
			switch(GeneralSettings.world2GameNumberInLevel[3])
			{
				case 1:
						if(!games.gameTA.activeSelf)
						{
							games.gameTA.SetActive(true);
						}		
					break;
			}
			StartCoroutine(CountdownTimer());
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();	
		
		SoundManager.Instance.SoundClickPlay();	
		menuManager.ShowMenu(menus.gamePlayMenu);
		
	}
	
	public void VideoForCoinsNo()
	{
		// Resumes in the same way as VideoForCoinsYes, but without the video.
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.world2CurrentLevel == 2) //coloring
		{
			switch(GeneralSettings.world2GameNumberInLevel[2])
			{
				case 1:
						if(!games.game1.activeSelf)
						{
							games.game1.SetActive(true);
						}	
					break;
					
				case 2:
						if(!games.game2.activeSelf)
						{
							games.game2.SetActive(true);
						}
					break;
					
				case 3:
						if(!games.game3.activeSelf)
						{
							games.game3.SetActive(true);
						}
					break;
					
				case 4:
						if(!games.game4.activeSelf)
						{
							games.game4.SetActive(true);
						}
					break;
					
				case 5:
						if(!games.game5.activeSelf)
						{
							games.game5.SetActive(true);
						}
					break;
					
				case 6:
						if(!games.game6.activeSelf)
						{
							games.game6.SetActive(true);
						}
					break;
			}
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.world2CurrentLevel == 3) //trace and write
		{
			switch(GeneralSettings.world2GameNumberInLevel[3])
			{
				case 1:
						if(!games.gameTA.activeSelf)
						{
							games.gameTA.SetActive(true);
						}		
					break;
			}
			StartCoroutine(CountdownTimer());
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();	
		
		SoundManager.Instance.SoundClickPlay();	
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
//-----------------------------------------------------------------------------
// RaycastFunct2D() raycast for 2d
	public string RaycastFunct2D(Vector3 v)
	{
		//Set the Vector (2)//
		Vector2 touchPos = Camera.main.ScreenToWorldPoint(v);
		// A zero-length 2D ray returns the collider at the world point, so the screen point v maps
		// to the name of the object touched there, or to an empty string when there is no collider
		// at that point.
		RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
		
		if(hit.collider != null)
		{
			return hit.transform.name;
		}
		return String.Empty;
	}
}
