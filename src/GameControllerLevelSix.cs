/*
 * Runs one hidden-object round in world 2. Awake saves the level, resets score and menus, turns on
 * the game object chosen by world2CurrentLevel and world2GameNumberInLevel, and schedules
 * StartGame. StartGame starts a count-up clock on level 0 or a 30-second countdown on level 1.
 * Update drives the hint timers and the two-second wrong-answer window, and opens the penalty menu
 * after five quick misses. Public methods such as ChangeObjectInList, AddScore, FillCombo and
 * WrongAnswer take finds and misses. The pause, buy-coins and video paths share the static flags
 * Variables.startGame and Variables.pauseOn, stop all coroutines, and restart the level's clock
 * when play resumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class GameControllerLevelSix : MonoBehaviour
{	
	/// <summary>
	/// Serializable so Unity shows and saves this group of references in the Inspector; the other
	/// nested classes below follow the same pattern.
	/// </summary>
	[System.Serializable]
	public class ScriptsL6
	{
		/// <summary>
		/// PauseGameOnFiveWrongAnswers restarts this script by sending it a "Start" message.
		/// </summary>
		public PenaltyPauseMenu penaltyPauseMenuScript;
	}

	[System.Serializable]
	public class ItemsL6
	{
		/// <summary>
		/// SetAndRemoveText plays "ItemsAnimation" or "ItemsDisapearAnimation" on the legacy
		/// Animation of whichever holder's slot text changed.
		/// </summary>
		public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
		public Text item1text, item2text, item3text, item4text;
	}

	[System.Serializable]
	public class CombosL6
	{
		/// <summary>
		/// Its fillAmount is both the visible meter and the combo timer: FillCombo sets it to 1,
		/// ComboByTime drains it and ResetCombo sets it to 0.
		/// </summary>
		public Image comboFull;
		/// <summary>
		/// AddScore checks these from 2x upward and uses the first one set as the multiplier.
		/// </summary>
		public bool combo2x, combo3x, combo4x, combo5x, combo6x;
	}

	[System.Serializable]
	public class GamesL6
	{
		/// <summary>
		/// Awake and the resume paths turn on at most one of these, picked from
		/// GeneralSettings.world2GameNumberInLevel for the current level.
		/// </summary>
		public GameObject game1, game2, game3, game4, game5, game6, gameTA;
	}

	[System.Serializable]
	public class MenusL6
	{
		/// <summary>
		/// Awake registers all five in menuManager.disabledObjects and disables each one.
		/// </summary>
		public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
	}

	[System.Serializable]
	public class HintL6
	{
		public GameObject buttonHintAnimHolder;
		public Button btnHint;
		/// <summary>
		/// Set by HintTheObject and cleared by DisableHintAfterSeconds or DisableHint; while it is
		/// set, Hint spends nothing and the inactivity countdown stays at 10.
		/// </summary>
		public bool hintOn;
		/// <summary>
		/// hintDisableTime counts down from 1.5 seconds while a hint shows; hintInactivityTime
		/// counts down from 10 seconds before the hint button animates.
		/// </summary>
		public float hintDisableTime, hintInactivityTime;
		public Animator lostCoinsAnimator;
		public int buyCoinsState, lostCoinsState;
	}

	[System.Serializable]
	public class BingoL6
	{
		public int bingoStateHash;
	}

	public ScriptsL6 scripts;
	public ItemsL6 items;
	public CombosL6 combos;
	public GamesL6 games;
	public MenusL6 menus;
	public HintL6 hints;
	public BingoL6 bingos;
	public MenuManager menuManager;

	/// <summary>
	/// Seconds on the level-0 count-up clock. StartGame zeroes it, while the resume paths keep it,
	/// so the clock continues where it stopped.
	/// </summary>
	private int playTime;
	private int minutes;
	private int seconds;

	/// <summary>
	/// Shows the clock as mm:ss for both levels.
	/// </summary>
	public Text timeText;

	private GameObject item1;
	private GameObject item2;
	private GameObject item3;
	private GameObject item4;

	private Text item1text;
	private Text item2text;
	private Text item3text;
	private Text item4text;

	[HideInInspector]
	public int pointsSum;
	[HideInInspector]
	public int numberOfHiddenObjects;
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;

	[HideInInspector]
	public float startGameTime;

	/// <summary>
	/// Seconds left in the wrong-answer window. Each WrongAnswer sets it to 2 and Update clears the
	/// count when it runs out, so the five misses must each come within 2 seconds of the one
	/// before.
	/// </summary>
	[HideInInspector]
	public float timerForWrongAnswers;
	private bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;

	/// <summary>
	/// Seconds left on the level-1 countdown, set to 30 in Awake and open to reads and writes
	/// through TimeInt.
	/// </summary>
	private int timeInt;
	public int TimeInt {
		get { return timeInt; }
		set { timeInt = value; }
	}

	/// <summary>
	/// The arrays are paired by index: normalFonts[i] swaps with thaiFonts[i] for i from 0 to 2, so
	/// each needs at least three entries.
	/// </summary>
	public Font[] normalFonts;
	public Font[] thaiFonts;
	/// <summary>
	/// Makes ChangeFontForThai run each direction of the swap only once per change of language.
	/// </summary>
	public bool usingThaiFont;

	void Awake ()
	{
		PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
		PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
		PlayerPrefs.Save();
		// Indexing world2GameNumberInLevel by the level needs an entry for that level; the
		// switches below handle only levels 0 and 1.
		print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
		startGameTime = 1.25f;
		// The chained assignment zeroes the hidden-object count, the local score and the shared
		// world-2 score together.
		numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0;
		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
		timerForWrongAnswers = 0;
		numberOfWrongAnswers = 0;
		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
		timeInt = 30;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

		//fill menu manager disabledObjects array
		menuManager.disabledObjects = new GameObject[5];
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

		// Every game starts off, so after the switch below only the selected one is active,
		// whatever state the scene was saved in.
		games.game1.SetActive(false);
		games.game2.SetActive(false);
		games.game3.SetActive(false);
		games.game4.SetActive(false);
		games.game5.SetActive(false);
		games.game6.SetActive(false);
		games.gameTA.SetActive(false);
		
		// Level 0 picks game1 to game6 by the number stored for level 0. Level 1 has only gameTA,
		// shown when its number is 1. Any other level or number leaves every game off.
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch(GeneralSettings.world2GameNumberInLevel[0])
			{
			case 1:
				if (!games.game1.activeSelf)
				{
					games.game1.SetActive(true);
				}
				break;
			case 2:
				if (!games.game2.activeSelf)
				{
					games.game2.SetActive(true);
				}
				break;
			case 3:
				if (!games.game3.activeSelf)
				{
					games.game3.SetActive(true);
				}
				break;
			case 4:
				if (!games.game4.activeSelf)
				{
					games.game4.SetActive(true);
				}
				break;
			case 5:
				if (!games.game5.activeSelf)
				{
					games.game5.SetActive(true);
				}
				break;
			case 6:
				if (!games.game6.activeSelf)
				{
					games.game6.SetActive(true);
				}
				break;
			default:
			break;
			}
		}else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch(GeneralSettings.world2GameNumberInLevel[1])
			{
			case 1:

				if (!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			default:
				break;
			}
		}
		// After startGameTime (1.25 seconds), StartGame opens the gameplay menu and starts the
		// clock.
		Invoke("StartGame", startGameTime);

		// Makes the hint button interactable only if the coins cover a hint; otherwise the button
		// keeps the state the scene gave it.
		CheckCoinsForHint();
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		ChangeFontForThai();
	}

	/// <summary>
	/// Swaps the font of every Text when the saved "choosenLanguage" changes to or from "_th".
	/// Resources.FindObjectsOfTypeAll also returns inactive Text components, so hidden menus change
	/// too. Going to Thai, a font equal to normalFonts[i] becomes thaiFonts[i], any other font
	/// becomes thaiFonts[0], and the text goes through ThaiFontAdjuster.Adjust. Going back, only
	/// the fonts change, and unmatched fonts become normalFonts[0].
	/// </summary>
	public void ChangeFontForThai()
	{
		
		if(PlayerPrefs.GetString("choosenLanguage")=="_th" && usingThaiFont == false)
		{
			// Setting the flag before the loop makes a second call with the same language do
			// nothing.
			usingThaiFont = true;
			Text[] texts= Resources.FindObjectsOfTypeAll<Text>();
			for (int i = 0; i<texts.Length; i++)
			{
				if(texts[i].font==normalFonts[0])
				{
					texts[i].font = thaiFonts[0];
				}else if(texts[i].font==normalFonts[1])
				{	
					texts[i].font = thaiFonts[1];
				}else if(texts[i].font==normalFonts[2])
				{	
					texts[i].font = thaiFonts[2];
				}
				else
				{
					texts[i].font = thaiFonts[0];
				}
				texts[i].text = ThaiFontAdjuster.Adjust(texts[i].text);
			}
		}else if(PlayerPrefs.GetString("choosenLanguage")!="_th" && usingThaiFont)
		{
			usingThaiFont = false;
			Text[] texts= Resources.FindObjectsOfTypeAll<Text>();
			for (int i = 0; i<texts.Length; i++)
			{
				if(texts[i].font==thaiFonts[0])
				{
					texts[i].font = normalFonts[0];
				}else if(texts[i].font==thaiFonts[1])
				{	
					texts[i].font = normalFonts[1];
				}else if(texts[i].font==thaiFonts[2])
				{	
					texts[i].font = normalFonts[2];
				}
				else
				{
					texts[i].font = normalFonts[0];
				}
			}
		}
	}


	//starting game
	void StartGame ()
	{
		// Invoked by name from Awake. Sets the shared startGame flag that Update and both clocks
		// test, clears the combo and clock counters, then starts the clock for the level.
		HelperClass.AdjustThaiLanguageForAllTextComponents ();

		menuManager.ShowMenu(menus.gamePlayMenu);
		
		Variables.startGame = true;
		combos.comboFull.fillAmount = 0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		playTime = seconds = minutes = 0;

		if(GeneralSettings.world2CurrentLevel == 0)
		{
			StartCoroutine (Playtimer ());
		}
		else if(GeneralSettings.world2CurrentLevel == 1)
		{
			// The label reads 00:30 at once because CountdownTimer first redraws it one second
			// later; this 30 matches the timeInt set in Awake.
			timeText.text = String.Format("{0:00}:{1:00}", minutes, 30);
			StartCoroutine(CountdownTimer());
		
		}
	}

	void Update ()
	{
		// Hint and wrong-answer timers only advance while startGame is true, so they freeze under
		// the pause, penalty and buy-coins menus. The Escape check below runs in every state.
		if (Variables.startGame)
		{	
			HintBtnInactivity();
			DisableHintAfterSeconds();
			
			if (isWrongAnswer)
			{
				timerForWrongAnswers -= Time.deltaTime;
			}
	
			// This also holds when no miss is pending, so the count is zeroed every frame outside
			// a wrong-answer window.
			if (timerForWrongAnswers <= 0)
			{
				timerForWrongAnswers = 0;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}

			PauseGameOnFiveWrongAnswers();
		}

		PauseGameOnBackspace();
	}

	/// <summary>
	/// Reacts to Escape on release: a running round pauses, and a paused one resumes.
	/// </summary>
	private void PauseGameOnBackspace()
	{
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if(Variables.startGame)
			{
				PauseGame();
			}else if(Variables.pauseOn)
			{
				ResumeGame();
			}
		}
	}
	
	/// <summary>
	/// Counts up once per second while startGame stays true. For example, playTime 125 gives
	/// seconds 5 and minutes 2, shown as 02:05. Minutes wrap at 60, so hours are never shown. The
	/// loop ends when the flag is false after a wait, or when StopAllCoroutines runs.
	/// </summary>
	IEnumerator Playtimer ()
	{
		while (Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			playTime++;
			seconds = playTime % 60;
			minutes = (playTime / 60) % 60;
			timeText.text = String.Format("{0:00}:{1:00}", minutes, seconds);
		}
	}
	
	/// <summary>
	/// The clock sound plays each second while timeInt is between 5 and 1 before it drops; the
	/// label then shows the new value. For example, 6 shows 00:05 with no sound, and 5 plays the
	/// sound and shows 00:04. Once timeInt is 0, every later tick while startGame is true redraws
	/// 00:00 and plays the stop and end sounds again.
	/// </summary>
	IEnumerator CountdownTimer ()
	{
		while (Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			if (timeInt > 0)
			{
				if(timeInt <= 5 && timeInt > 0)
				{
					SoundManager.Instance.ClockPlay ();
				}
				timeInt--;
				
				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				timeText.text = String.Format("{0:00}:{1:00}", minutes, seconds);
			}else {
				timeText.text = String.Format("{0:00}:{1:00}", minutes, timeInt);
				SoundManager.Instance.ClockPlayStop ();
				SoundManager.Instance.ClockEndPlay ();
			}
		}
	}

	/// <summary>
	/// While no hint shows and the coins cover one, the countdown runs from 10. The frame after it
	/// drops below 0, the hint button animates, a sound plays and the countdown restarts at 10.
	/// While a hint shows or coins fall short, it is held at 10.
	/// </summary>
	private void HintBtnInactivity()
	{
		if(hints.hintInactivityTime >=0 && !hints.hintOn && GeneralSettings.coins>=GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime -= Time.deltaTime;
		}else if (!hints.hintOn && GeneralSettings.coins>=GeneralSettings.coinsForHint)
		{
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10;
		}else if(hints.hintOn || GeneralSettings.coins<GeneralSettings.coinsForHint)
		{
			hints.hintInactivityTime = 10;
		}
	}
		
	/// <summary>
	/// After 1.5 seconds of a hint on screen, this turns hintOn off, hides the hint sprites and
	/// resets both timers. It re-enables the button only if the coins still cover a hint.
	/// </summary>
	private void DisableHintAfterSeconds()
	{
		if(hints.hintOn)
		{
			hints.hintDisableTime -= Time.deltaTime;
			
			if(hints.hintDisableTime <= 0)
			{
				hints.hintOn = !hints.hintOn;
				
				// FindGameObjectsWithTag returns only active objects, so hint sprites already
				// hidden are skipped.
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				for (int i = 0; i < hintsArray.Length; i++)
				{
					hintsArray[i].SetActive(false);
				}
				
				hints.hintInactivityTime = 10;
				hints.hintDisableTime = 1.5f;
				
				CheckCoinsForHint();
			}
		}
	}

	public IEnumerator WaitForAnimation(Animator animator)
	{
		// The do-while yields at least one frame so the animator has entered its new state. It
		// then waits until layer 0 has played through once (normalizedTime 1).
		// A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
		do{
			yield return null;
		}while(animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime<1.0f);
		
		// Once the menu has finished appearing, the game running behind it is hidden.
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch(GeneralSettings.world2GameNumberInLevel[0])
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
			default:
				break;
			}
		}else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch(GeneralSettings.world2GameNumberInLevel[1])
			{
			case 1:
				games.gameTA.SetActive(false);
				break;
			default:
				break;
			}
		}
		
		// Ends the running clock, so paused time is not counted; WaitForPauseMenuToClose starts a
		// clock again.
		StopAllCoroutines ();
		
		ResetCombo ();
		DisableHint ();
		
		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	/// <summary>
	/// Clears startGame first, so Update and the clock stop at their next check. A coroutine then
	/// waits for the pause menu's animation before it hides the game and resets combo and hint.
	/// </summary>
	public void PauseGame()
	{	
		menuManager.ShowMenu(menus.pauseMenu);
		
		Variables.startGame = false;
		Variables.pauseOn = true;
		
		StartCoroutine(WaitForAnimation (menus.pauseMenu.GetComponent<Animator>()));
		
		BannerAndInterstital.Instance.ShowBanner();
	}

	public void ResumeGame()
	{
		BannerAndInterstital.Instance.HideBanner ();
		menuManager.ShowMenu(menus.gamePlayMenu);
		// Ends a pause wait or a clock that is still running, so only the clock started once
		// the menus have closed counts.
		StopAllCoroutines ();
		// This has to come after StopAllCoroutines, or it would be stopped along with the rest.
		StartCoroutine (WaitForPauseMenuToClose ());
		// The game comes back at once, but startGame and the clock return only when
		// WaitForPauseMenuToClose sees both pause menus inactive.
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch(GeneralSettings.world2GameNumberInLevel[0])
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
			default:
				break;
			}
		}else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch(GeneralSettings.world2GameNumberInLevel[1])
			{
			case 1:
				if(!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			default:
				break;
			}
		}

		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}

	IEnumerator WaitForPauseMenuToClose()
	{
		do
		{
			// The first check comes a frame after ResumeGame, and later checks run once per frame.
			// Because StartGame is not called again, the clocks go on from the current playTime or
			// timeInt rather than from zero.
			yield return null;
		}while(menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		Variables.startGame = true;
		Variables.pauseOn = false;
	
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			StartCoroutine (Playtimer());
		}else if(GeneralSettings.world2CurrentLevel == 1)
		{
			StartCoroutine (CountdownTimer());
		}
	}

	//changes object text in left up corner
	public void ChangeObjectInList (string key, string value)
	{
		// Only value is compared, from slot 1 to slot 4, and only the first slot whose text equals
		// it is refilled. If none match, nothing changes and no collider is enabled.
		if (items.item1text.text.Equals (value)) {
			SetAndRemoveText (items.item1text, items.item1AnimHolder);
		} else if (items.item2text.text.Equals (value)) {
			SetAndRemoveText (items.item2text, items.item2AnimHolder);
		} else if (items.item3text.text.Equals (value)) {
			SetAndRemoveText (items.item3text, items.item3AnimHolder);
		} else if (items.item4text.text.Equals (value)) {
			SetAndRemoveText (items.item4text, items.item4AnimHolder);
		}
	}

	//set new text for left up corner and remove item
	private void SetAndRemoveText (Text itemText, GameObject itemAnimationHolder)
	{
		// The label comes from the same First() entry that EnableCollider then enables and
		// removes. Calling EnableCollider first would show the following entry's label for a
		// different object. An empty dictionary clears the slot and plays the disappear animation.
		if (hiddenObjectsDictionary.Count > 0) {
			itemText.text = hiddenObjectsDictionary.First ().Value;
			itemAnimationHolder.animation.Play ("ItemsAnimation");

		} else {
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play ("ItemsDisapearAnimation");

		}
		EnableCollider ();

	}

	public void EnableCollider ()
	{
		// An empty dictionary leaves everything as it is. Otherwise this turns on the 2D collider
		// of the scene object for the first key and removes that entry, so each call brings one
		// more object into play. GameObject.Find only finds active objects by name, so Object_N
		// must be active. A key the switch does not list enables nothing but is still removed.
		if (hiddenObjectsDictionary.Count > 0)
		{
			switch (hiddenObjectsDictionary.First ().Key)
			{
			case "Watering Can":
				GameObject.Find ("Object_1").collider2D.enabled = true;
				break;
			case "Butterfly":
				GameObject.Find ("Object_2").collider2D.enabled = true;
				break;
			case "Ship":
				GameObject.Find ("Object_3").collider2D.enabled = true;
				break;
			case "Nest":
				GameObject.Find ("Object_4").collider2D.enabled = true;
				break;
			case "Jam Jar":
				GameObject.Find ("Object_5").collider2D.enabled = true;
				break;
			case "Pineapple":
				GameObject.Find ("Object_6").collider2D.enabled = true;
				break;
			case "Spider":
				GameObject.Find ("Object_7").collider2D.enabled = true;
				break;
			case "Kiwi":
				GameObject.Find ("Object_8").collider2D.enabled = true;
				break;
			case "Knife":
				GameObject.Find ("Object_9").collider2D.enabled = true;
				break;
			case "Cat":
				GameObject.Find ("Object_10").collider2D.enabled = true;
				break;
			case "Tulips":
				GameObject.Find ("Object_11").collider2D.enabled = true;
				break;
			case "Bottle Of Wine":
				GameObject.Find ("Object_12").collider2D.enabled = true;
				break;
			case "Treasure Chest":
				GameObject.Find ("Object_13").collider2D.enabled = true;
				break;
			case "Ballet Shoes":
				GameObject.Find ("Object_14").collider2D.enabled = true;
				break;
			case "Peach":
				GameObject.Find ("Object_15").collider2D.enabled = true;
				break;
			case "Padlock":
				GameObject.Find ("Object_16").collider2D.enabled = true;
				break;
			case "Globe":
				GameObject.Find ("Object_17").collider2D.enabled = true;
				break;
			case "Parrot":
				GameObject.Find ("Object_18").collider2D.enabled = true;
				break;
			case "Angel":
				GameObject.Find ("Object_19").collider2D.enabled = true;
				break;
			case "Cherries":
				GameObject.Find ("Object_20").collider2D.enabled = true;
				break;
			case "Boxing Gloves":
				GameObject.Find ("Object_21").collider2D.enabled = true;
				break;
			case "Basketball":
				GameObject.Find ("Object_22").collider2D.enabled = true;
				break;
			case "Harp":
				GameObject.Find ("Object_23").collider2D.enabled = true;
				break;
			case "Bicycle":
				GameObject.Find ("Object_24").collider2D.enabled = true;
				break;
			case "Guitar":
				GameObject.Find ("Object_25").collider2D.enabled = true;
				break;
			case "Faucet":
				GameObject.Find ("Object_26").collider2D.enabled = true;
				break;
			case "Coffee Cup":
				GameObject.Find ("Object_27").collider2D.enabled = true;
				break;
			case "Books":
				GameObject.Find ("Object_28").collider2D.enabled = true;
				break;
			case "Wrench":
				GameObject.Find ("Object_29").collider2D.enabled = true;
				break;
			case "Bells":
				GameObject.Find ("Object_30").collider2D.enabled = true;
				break;
			case "Clock":
				GameObject.Find ("Object_31").collider2D.enabled = true;
				break;
			case "Tires":
				GameObject.Find ("Object_32").collider2D.enabled = true;
				break;
			case "Cocktail":
				GameObject.Find ("Object_33").collider2D.enabled = true;
				break;
			case "Goblet":
				GameObject.Find ("Object_34").collider2D.enabled = true;
				break;
			case "Pepper":
				GameObject.Find ("Object_35").collider2D.enabled = true;
				break;
			case "Shaving Brush":
				GameObject.Find ("Object_36").collider2D.enabled = true;
				break;
			case "Watermelon":
				GameObject.Find ("Object_37").collider2D.enabled = true;
				break;
			case "Sunflower":
				GameObject.Find ("Object_38").collider2D.enabled = true;
				break;
			case "Grapes":
				GameObject.Find ("Object_39").collider2D.enabled = true;
				break;
			case "Balloons":
				GameObject.Find ("Object_40").collider2D.enabled = true;
				break;
			case "Crown":
				GameObject.Find ("Object_41").collider2D.enabled = true;
				break;
			case "Glove":
				GameObject.Find ("Object_42").collider2D.enabled = true;
				break;
			}

			// Removing the entry after the switch ties each enabled collider to one used-up entry;
			// the next call reads the following entry.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First ().Key);
		}
	}

	//adds points with or without combo
	public void AddScore (int pointsPerObject)
	{
		// Only the first set flag counts, checked from 2x to 6x; with none set, the points are
		// added once. For example, 10 points with combo3x adds 30.
		if (combos.combo2x)
		{
			pointsSum += 2 * pointsPerObject;
		}else if (combos.combo3x)
		{
			pointsSum += 3 * pointsPerObject;
		}else if (combos.combo4x)
		{
			pointsSum += 4 * pointsPerObject;
		}else if (combos.combo5x)
		{
			pointsSum += 5 * pointsPerObject;
		}else if (combos.combo6x)
		{
			pointsSum += 6 * pointsPerObject;
		}else
		{
			pointsSum += 1 * pointsPerObject;
		}

		GeneralSettings.world2PointsSum = pointsSum;
	}

	//fills combo 2x..6x
	public void FillCombo()
	{
		// Each find steps the multiplier up one level while the bar is partly drained. An empty
		// bar starts 2x, a bar below 1 with 2x moves to 3x, and so on up to 6x, which stays at 6x.
		// Every step refills the bar to 1. A find before ComboByTime has drained the bar below 1
		// leaves the level unchanged.
		if(numberOfHiddenObjects > 0)
		{
			if (combos.comboFull.fillAmount == 0)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo2x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = false;
				combos.combo3x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo3x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo4x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo5x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}else if (combos.comboFull.fillAmount < 1 && combos.combo6x)
			{
				combos.comboFull.fillAmount = 1;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		// The correct-find sound and the reset of the 10-second hint-button countdown happen even
		// when the combo does not advance.
		SoundManager.Instance.SoundCorrectPlay ();
		hints.hintInactivityTime = 10;
	}

	//combo decrease with time
	public void ComboByTime()
	{
		// Every level drains at the same rate. When the bar reaches 0 all flags are cleared; Image
		// clamps fillAmount to 0..1, so the next FillCombo sees exactly 0 and starts again at 2x.
		// Clearing the lower flags in each branch keeps only the active level set.
		if (combos.combo2x)
		{
			// The bar drains a third per second, so a full bar empties in 3 seconds. That holds only
			// if ComboByTime runs once per frame, because it scales by Time.deltaTime.
			combos.comboFull.fillAmount -= ((1f / 3) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}else if (combos.combo3x)
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= ((1f / 3) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}	
		}else if (combos.combo4x)
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= ((1f / 3) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}else if (combos.combo5x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= ((1f / 3) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}else if (combos.combo6x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= ((1f / 3) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}else
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}

	}

	//makes objects on wrong answers
	public void WrongAnswer()
	{
		// Each miss restarts the 2-second window and adds one to the count. For example, misses at
		// 0, 1.5, 3, 4.5 and 6 seconds reach 5 and bring the penalty, while a gap longer than 2
		// seconds starts the count again from 0.
		isWrongAnswer = true;
		timerForWrongAnswers = 2f;

		//penalty cometh if wrong answer with time
		if (timerForWrongAnswers >= 0)
		{
			numberOfWrongAnswers ++;
		}

		// The miss sprite goes where the mouse is now, not at a point the caller gives.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		Vector3 rayOrigin = ray.origin;

		//this is here just in case there is no free wrong sprites that are not active
		GameObject spriteObj = WrongAnswerObjectPooler.instance.GetPooledObject ();
		// With the pool empty, this returns here after the count has already risen but before the
		// sound and the combo and hint resets.
		if (spriteObj == null)
		{
			return;
		}

		//assigning new wrong sprite after click
		spriteObj.transform.position = new Vector3 (rayOrigin.x, rayOrigin.y, 20);
		// z is set to 20, the same depth HintTheObject gives hint sprites.
		spriteObj.transform.rotation = transform.rotation;
		spriteObj.SetActive (true);

		SoundManager.Instance.SoundWrongPlay ();

		ResetCombo ();
		DisableHint ();
	}

	//reset penalties
	public void ResetWrongAnswers ()
	{
		// With no miss counted, this does nothing. Otherwise it closes the window and hides every
		// active object tagged "WrongAnswer".
		if (numberOfWrongAnswers > 0)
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
			}else
			{
				Debug.LogWarning("wrongArray is null: " + wrongArray);
			}
		}
	}

	//penalty pause coming
	public void PauseGameOnFiveWrongAnswers()
	{
		// The counters are cleared before PauseGame, so this fires once per five misses. PauseGame
		// shows the pause menu and starts its wait; the pause menu is then switched off and the
		// penalty menu shown in its place, and the penalty script's Start runs again by message.
		if(numberOfWrongAnswers>=5)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0;
			isWrongAnswer = false;

			PauseGame();

			if(menus.pauseMenu.activeSelf)
			{
				menus.pauseMenu.SetActive(false);
			}
			menuManager.ShowMenu(menus.penaltyPauseMenu);

			scripts.penaltyPauseMenuScript.SendMessage("Start");
		}
	}

	//resets combo
	public void ResetCombo ()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

		combos.comboFull.fillAmount = 0;
	}

//hint start
	//makes hint visible and adds hinted item
	public void Hint()
	{
		// With no hint showing and enough coins, this takes the cost, saves it to PlayerPrefs at
		// once, replays the coin-loss animation from time 0 and places a hint. Short of coins, it
		// opens the buy-coins menu instead. A press while a hint shows spends nothing, and every
		// press resets the combo.
		if(!hints.hintOn)
		{
			if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.Save();
				hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0);
				HintTheObject();
			}else
			{
				Debug.LogWarning("coins<: ");
				
				BuyCoins();
			}
		}

		ResetCombo ();
		SoundManager.Instance.SoundClickPlay ();
	}

	//chooses item to be hinted
	private void HintTheObject ()
	{

		// Scans the children of HiddenObjects in hierarchy order and hints the first one whose 2D
		// collider is enabled. If the pool has no free sprite, it returns with the coins already
		// spent and hintOn still false. If no child has an enabled collider, nothing is shown and
		// hintOn stays false.
		GameObject hiddenObjects = GameObject.Find ("HiddenObjects");
		if (hiddenObjects != null)
		{
			int childCount = hiddenObjects.transform.childCount;

			for (int i = 0; i < childCount; i++)
			{
				if (hiddenObjects.transform.GetChild (i).collider2D.enabled)
				{
					GameObject hintObj = HintObjectPooler.instance.GetPooledObject ();
					if (hintObj == null)
					{
						return;
					}
						
					hints.hintOn = true;

					//assigning new hint sprite after first click
					hintObj.transform.position = new Vector3 (hiddenObjects.transform.GetChild (i).transform.position.x, hiddenObjects.transform.GetChild (i).transform.position.y, 20);
					hintObj.transform.rotation = hiddenObjects.transform.GetChild (i).transform.rotation;
					hintObj.SetActive (true);

					// The button is disabled only once the sprite and all its parents are active.
					if(hintObj.activeInHierarchy)
					{
						DisableBtnHint();
					}

					break;
				}
			}

		} else
			Debug.LogWarning ("hiddenObjects is null: " + hiddenObjects);
	}

	//disables hint
	public void DisableHint ()
	{
		// Sets both hint timers back to their start values and hides every active "Hint" sprite.
		// Unlike DisableHintAfterSeconds, it re-enables the button whether or not the coins cover
		// a hint.
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;

		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		if (hintsArray != null)
		{
			for (int i = 0; i < hintsArray.Length; i++)
			{
				hintsArray[i].SetActive(false);
			}
			EnableBtnHint();
		}else
		{
			Debug.LogWarning("hintsArray is null: " + hintsArray);
		}
	}

	//enables hint if there are enough coins
	private void CheckCoinsForHint()
	{
		// Below the cost, the button keeps its current state rather than being disabled.
		if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			EnableBtnHint();
		}
	}

	//enables btn hint
	private void EnableBtnHint()
	{
		hints.btnHint.interactable = true;
	}

	//disables btn hint
	private void DisableBtnHint()
	{
		hints.btnHint.interactable = false;
	}
//hint end
	
	//show video for coins menu
	private void BuyCoins()
	{
		// Pauses the way PauseGame does, but without waiting for an animation. The flags switch to
		// paused, the game is hidden at once, combo and hint are cleared and menu music plays.
		// Only UnityException is caught and logged; other exceptions pass on to the caller.
		try {
			
			menuManager.ShowMenu(menus.videoForCoinsMenu);
			
			Variables.startGame = false;
			Variables.pauseOn = true;
			// The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
			StopAllCoroutines ();
			
			if(GeneralSettings.world2CurrentLevel == 0)
			{
				switch(GeneralSettings.world2GameNumberInLevel[0])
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
					default:
						break;
				}
			}else if(GeneralSettings.world2CurrentLevel == 1)
			{
				switch(GeneralSettings.world2GameNumberInLevel[1])
				{
				case 1:
					if(games.gameTA.activeSelf)
					{
						games.gameTA.SetActive(false);
					}
					break;
				default:
					break;
				}
			}
			
			ResetCombo();
			DisableHint();
			
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
		} catch (UnityException ex) {
			Debug.LogError ("ex.Message: " + ex.Message);
		}
	}

	//Starts watching video for coins
	public void VideoForCoinsYes()
	{
		// Asks for the video and then resumes play at once without waiting for it to end; the
		// clock goes on from its current value, and the gameplay menu is shown last.
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch(GeneralSettings.world2GameNumberInLevel[0])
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
			default:
				break;
			}
			
			StartCoroutine (Playtimer());
		}else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch(GeneralSettings.world2GameNumberInLevel[1])
			{
			case 1:
				if(!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			default:
				break;
			}
			StartCoroutine (CountdownTimer());
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);
	}

	//closes video for coins menu and resumes game
	public void VideoForCoinsNo()
	{
		// Resumes play the same way as VideoForCoinsYes, without asking for the video.
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if(GeneralSettings.world2CurrentLevel == 0)
		{
			switch(GeneralSettings.world2GameNumberInLevel[0])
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
			default:
				break;
			}
			
			StartCoroutine (Playtimer());
		}else if(GeneralSettings.world2CurrentLevel == 1)
		{
			switch(GeneralSettings.world2GameNumberInLevel[1])
			{
			case 1:
				if(!games.gameTA.activeSelf)
				{
					games.gameTA.SetActive(true);
				}
				break;
			default:
				break;
			}
			StartCoroutine (CountdownTimer());
		}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);
	}

	//raycast 2d
	public string RaycastFunct2D(Vector3 v)
	{
		// Converts the screen point to a world point; assigning it to a Vector2 drops z. A 2D
		// raycast with zero direction hits a collider that overlaps that point. Returns the name
		// of the hit object, or string.Empty when nothing is hit.
		Vector2 tmpMousePosition = Camera.main.ScreenToWorldPoint(v);
		RaycastHit2D hit = Physics2D.Raycast(tmpMousePosition, Vector2.zero);

		if (hit.collider != null)
		{
			return hit.transform.name;
		}

		return string.Empty;
	}
}
