/*
 * Runs one hidden-object session: it picks which game object to show from GeneralSettings, runs a
 * count-up clock when world2CurrentLevel is 8 or a 30-second countdown when it is 9, and scores
 * each find with a combo multiplier. It also runs a paid hint, a penalty pause after five quick
 * wrong clicks, and a coin-video menu. The shared flags Variables.startGame and Variables.pauseOn
 * gate the per-frame work in Update and end the clock coroutines. Pause, buy-coins and resume
 * paths each stop every coroutine and start one new clock, so only one clock runs at a time. Found
 * items go through RaycastFunct2D and then ChangeObjectInList, which pulls the next entry from
 * hiddenObjectsDictionary and enables its collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Scene controller; the serializable groups below only bundle inspector references and flags, and
/// every method works on them through the instance fields.
/// </summary>
public class GameControllerLevelTen : MonoBehaviour
{
	[System.Serializable]
	public class ScriptsL10
	{
		public PenaltyPauseMenuLevelTen penaltyPauseMenuScript;
		public CoinsForVideo coinsForVideo;
	}

	[System.Serializable]
	public class ItemsL10
	{
		public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
		public Text item1text, item2text, item3text, item4text;
	}
	
	[System.Serializable]
	public class CombosL10
	{
		public Image comboFull;
		/// <summary>
		/// Combo flags are kept so that at most one is true. AddScore checks them from 2x upward,
		/// and all false means a 1x multiplier.
		/// </summary>
		public bool combo2x, combo3x, combo4x, combo5x, combo6x;
	}
	
	[System.Serializable]
	public class GamesL10
	{
		public GameObject game1, game2, game3, game4, game5, game6, gameTA;
	}
	
	[System.Serializable]
	public class MenusL10
	{
		public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
	}
	
	[System.Serializable]
	public class HintL10
	{
		/// <summary>
		/// hintOn is true while a hint marker is shown. hintDisableTime is how many seconds it
		/// stays, and hintInactivityTime counts down to the idle nudge on the hint button. Both
		/// timers are reset to 1.5 and 10 in several places.
		/// </summary>
		public GameObject buttonHintAnimHolder;
		public Button btnHint;
		public bool hintOn;
		public float hintDisableTime, hintInactivityTime;
		public Animator buyCoinsAnimator, lostCoinsAnimator;
		public int buyCoinsState, lostCoinsState;
	}

	[System.Serializable]
	public class BingoL10
	{
		public Animator bingoAnimator;
		/// <summary>
		/// Hash of the bingo state path. It is computed in Awake so the string is not rehashed
		/// later.
		/// </summary>
		public int bingoStateHash;
	}

	public ScriptsL10 scripts;
	public ItemsL10 items;
	public CombosL10 combos;
	public GamesL10 games;
	public MenusL10 menus;
	public HintL10 hints;
	public BingoL10 bingos;
	public MenuManager menuManager;

	/// <summary>
	/// playTime counts elapsed whole seconds for the count-up clock; minutes and seconds are
	/// derived from playTime or timeInt on each tick.
	/// </summary>
	private int playTime;
	private int minutes;
	private int seconds;
	public Text timeText;
	private GameObject item1, item2, item3, item4;
	private Text item1text, item2text, item3text, item4text;
	/// <summary>
	/// Filled outside this class. The key is an object name that EnableCollider maps to a scene
	/// object, and the value is the text shown in the four list slots.
	/// </summary>
	[HideInInspector] public int pointsSum, numberOfHiddenObjects;
	[HideInInspector] public Dictionary<string,string> hiddenObjectsDictionary;
	[HideInInspector] public float startGameTime;
	/// <summary>
	/// Seconds left in the wrong-answer window. Each WrongAnswer sets it to 2 and Update counts it
	/// down while isWrongAnswer is true.
	/// </summary>
	[HideInInspector] public float timerForWrongAnswers;
	[HideInInspector] public bool isWrongAnswer;
	/// <summary>
	/// Wrong clicks made in a row, each within 2 s of the one before. Update clears it when the
	/// window runs out, and reaching 5 triggers the penalty pause.
	/// </summary>
	[HideInInspector] public int numberOfWrongAnswers;
	/// <summary>
	/// Seconds left on the countdown. It is set to 30 only in Awake, so pausing and resuming
	/// continue from the remaining value.
	/// </summary>
	private int timeInt;

	/// <summary>
	/// Paired with thaiFonts by index. ChangeFontForThai reads indexes 0 to 2, so each array needs
	/// at least three entries.
	/// </summary>
	public Font[] normalFonts;
	public Font[] thaiFonts;
	public bool usingThaiFont = false;

	public int TimeInt 
	{
		get { return timeInt; }
		set { timeInt = value; }
	}

	// Use this for initialization
	void Awake () 
	{
		//save in player prefs current level and world
		PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
		// Saving the level and world here lets the same scene be restored on the next launch
		// before any play happens.
		PlayerPrefs.SetInt("world", GeneralSettings.currentWorld);
		PlayerPrefs.Save();
		
		//debuging info
		print("game in level " + GeneralSettings.world2CurrentLevel + ": " 
		      + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);

		// Delay in seconds before StartGame runs through Invoke below; during it startGame stays
		// false, so Update does no hint or wrong-answer work.
		startGameTime = 1.25f;
		// The chained assignment zeroes the local score, the found counter and the shared score
		// copy in one go.
		pointsSum = numberOfHiddenObjects = GeneralSettings.world2PointsSum = 0;
		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
		timerForWrongAnswers = 0.0f;
		numberOfWrongAnswers = 0;

		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
		timeInt = 30;

		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10.0f;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
		
		// MenuManager gets its list of managed menus before any of them is disabled or shown.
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

		//deactivation all games
		games.game1.SetActive(false);
		// Every game starts hidden, so exactly one, or none if the saved number matches no case,
		// is active after the switch below.
		games.game2.SetActive(false);
		games.game3.SetActive(false);
		games.game4.SetActive(false);
		games.game5.SetActive(false);
		games.game6.SetActive(false);
		games.gameTA.SetActive(false);
		//activation saved game
		if (GeneralSettings.world2CurrentLevel == 8)
		{
			// Game numbers 1 to 6 select game1 to game6. Any other number leaves all games hidden.
			switch (GeneralSettings.world2GameNumberInLevel[8])
			{
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive(true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive(true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive(true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive(true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive(true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive(true);
				break;
			default:
				break;
			}
		}
		else if (GeneralSettings.world2CurrentLevel == 9)
		{
			// For world2CurrentLevel 9 only number 1 is known and it selects gameTA. Other levels
			// activate nothing.
			switch (GeneralSettings.world2GameNumberInLevel[9])
			{
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive(true);
				break;
			default:
				break;
			}
		}
		else{}

		// Invoke calls StartGame by name, so renaming that method breaks the start without a
		// compile error.
		Invoke("StartGame", startGameTime);
		// Only enables the button when coins suffice and never disables it, so otherwise the
		// button keeps the state it has in the scene.
		CheckCoinsForHint();

		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();

		//change fonts
		ChangeFontForThai();
	}

	/// <summary>
	/// Swaps every Text between the normal and Thai font sets according to the saved language.
	/// usingThaiFont makes each direction run once, so texts are not converted twice.
	/// </summary>
	public void ChangeFontForThai()
	{
		if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
		{
			usingThaiFont = true;
			// FindObjectsOfTypeAll also returns Text on inactive objects, so hidden menus are
			// converted as well.
			Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
			
			for (int i = 0; i < texts.Length; ++i)
			{
				// A Text whose font is not one of the first three normal fonts still ends up on
				// Thai font 0.
				if (texts[i].font == normalFonts[0])
					texts[i].font = thaiFonts[0];
				else if (texts[i].font == normalFonts[1])
					texts[i].font = thaiFonts[1];
				else if (texts[i].font == normalFonts[2])
					texts[i].font = thaiFonts[2];
				else
					texts[i].font = thaiFonts[0];

				//change text
				texts[i].text = ThaiFontAdjuster.Adjust(texts[i].text);
			}
		}
		
		// Switching back restores fonts only and leaves the text content as it is.
		if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
		{
			usingThaiFont = false;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
			
			for (int i = 0; i < texts.Length; ++i)
			{
				if (texts[i].font == thaiFonts[0])
					texts[i].font = normalFonts[0];
				else if (texts[i].font == thaiFonts[1])
					texts[i].font = normalFonts[1];
				else if (texts[i].font == thaiFonts[2])
					texts[i].font = normalFonts[2];
				else
					texts[i].font = normalFonts[0];
			}
		}
	}

	//FUNCTIONS
	private void StartGame () 
	{
		//change language
		HelperClass.AdjustThaiLanguageForAllTextComponents();

		//show game menu and inicialize game variables
		menuManager.ShowMenu(menus.gamePlayMenu);
		// Setting startGame here turns on the Update work and keeps the clock loops below running.
		Variables.startGame = true;
		combos.comboFull.fillAmount = 0.0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		
		// The count-up clock restarts from zero. The countdown keeps timeInt, which Awake set to
		// 30.
		playTime = 0;
		seconds = 0;
		minutes = 0;
		if (GeneralSettings.world2CurrentLevel == 8)
		{
			
			StartCoroutine(Playtimer());
		}
		else if (GeneralSettings.world2CurrentLevel == 9)
		{
			// Shows "00:30" at once, because the countdown's first update only comes after a
			// one-second wait.
			timeText.text = string.Format("{0:00}:{1:00}",minutes,30);
			StartCoroutine(CountdownTimer());
		}
		else {}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		// Hint upkeep and the wrong-answer window run only while playing, so pausing freezes both.
		if(Variables.startGame)
		{
			HintBtnInactivity();
			DisableHintAfterSeconds();
			
			//time for 'X' and ability to pause the game after 5 wrong answers
			if (isWrongAnswer)
				timerForWrongAnswers -= Time.deltaTime;
			
			// This runs every frame. Once the 2 s window has passed, the wrong-answer streak ends
			// and the counter starts again from zero.
			if (timerForWrongAnswers <= 0.0f)
			{
				timerForWrongAnswers = 0.0f;
				numberOfWrongAnswers = 0; //needed for reseting the number of wrong answers
				isWrongAnswer = false;
			}
			
			// Checked after the window reset, so five clicks count only if each came before the
			// previous window expired.
			PauseGameOnFiveWrongAnswers();
		}
		//allow to stop game using Escape (back button) instead of pause button
		PauseGameOnBackspace();
	}
	
	
	/// <summary>
	/// Escape toggles the game. It pauses while playing and resumes while a pause is on; pauseOn is
	/// also set by the coin-video menu, so Escape leaves that menu too.
	/// </summary>
	void PauseGameOnBackspace()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Variables.startGame)
				PauseGame();
			else if (Variables.pauseOn)
				ResumeGame();
		}
	}

	/// <summary>
	/// Count-up clock. It ticks once per second until startGame goes false at the next check.
	/// </summary>
	IEnumerator Playtimer()
	{
		while(Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			playTime += 1;
			// Example: playTime 125 gives seconds 5 and minutes 2, shown as "02:05". Minutes wrap
			// at 60.
			seconds = playTime % 60;
			minutes = (playTime / 60)%60; 
			timeText.text = string.Format("{0:00}:{1:00}",minutes,seconds);
		}
	}
	
	/// <summary>
	/// Countdown clock. It keeps looping after reaching zero until startGame goes false.
	/// </summary>
	IEnumerator CountdownTimer()
	{
		while(Variables.startGame)
		{
			yield return new WaitForSeconds(1);
			if(timeInt > 0)
			{
				// The tick sound plays while timeInt is 5 down to 1, before the decrement, so it
				// plays on the last five seconds.
				if(timeInt <= 5 && timeInt > 0)
					SoundManager.Instance.ClockPlay();
				timeInt -=1;
				seconds = timeInt % 60;
				minutes = (timeInt / 60) % 60;
				timeText.text = string.Format("{0:00}:{1:00}",minutes,seconds);
			}
			else
			{
				// At zero this shows "00:00" and repeats the end sounds once per second while the
				// loop runs.
				timeText.text = string.Format("{0:00}:{1:00}",minutes,timeInt);
				SoundManager.Instance.ClockPlayStop();
				SoundManager.Instance.ClockEndPlay();
				
			}
		}
	}
	
	/// <summary>
	/// Idle nudge. While no hint is shown and a hint is affordable, the timer runs down from 10 s;
	/// once it goes below zero the button animates, a sound plays and the timer restarts at 10.
	/// Otherwise the timer is held at 10.
	/// </summary>
	void HintBtnInactivity()
	{
		if (hints.hintInactivityTime >= 0.0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
			hints.hintInactivityTime -= Time.deltaTime;
		else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10.0f;
		}
		else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
			hints.hintInactivityTime = 10.0f;
	}

	/// <summary>
	/// Hides the hint after hintDisableTime seconds and rearms the timers. The button comes back
	/// only through CheckCoinsForHint, so it stays disabled if coins ran short.
	/// </summary>
	void DisableHintAfterSeconds()
	{
		if (hints.hintOn)
		{
			hints.hintDisableTime -= Time.deltaTime;
			
			if (hints.hintDisableTime <= 0.0f)
			{
				// Toggling works here as a clear, because this branch is only reached while hintOn
				// is true.
				hints.hintOn = !hints.hintOn;
				// FindGameObjectsWithTag returns only active objects, which covers the shown
				// pooled hint markers.
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				foreach (GameObject hint in hintsArray)
					hint.SetActive(false);
				
				hints.hintInactivityTime = 10.0f;
				hints.hintDisableTime = 1.5f;
				CheckCoinsForHint();
			}
		}
	}

	//functions for buttons-HUB, try-again, next-level 
	public IEnumerator WaitForAnimation(Animator animator)
	{
		// The do-while waits at least one frame so the Animator has entered the new state before
		// normalizedTime is read. A value of 1 means the state has played through once.
		// A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
		do
		{
			// Runs after the pause or penalty menu has animated in; only then is the current game
			// hidden and the clock stopped.
			yield return null; // wait until next frame
		}
		while(animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);
		
		//deactive current game if it's still active
		if (GeneralSettings.world2CurrentLevel == 8)
		{
			// The same game-number mapping as in Awake, here used to hide the game that is
			// playing.
			switch (GeneralSettings.world2GameNumberInLevel[8])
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
		}
		else if (GeneralSettings.world2CurrentLevel == 9)
		{
			switch(GeneralSettings.world2GameNumberInLevel[9])
			{
			case 1:
				games.gameTA.SetActive(false);
				break;
			default:
				break;
			}
		}
		else {}
		
		//stop timer, reset combo, disable hint, play sounds
		StopAllCoroutines();
		// Clears the combo and hint so that a resume starts without a multiplier or a visible hint
		// marker.
		ResetCombo();
		DisableHint();
		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Pausing sets the flags, which end the clock loops, and starts WaitForAnimation, which hides
	/// the game once the menu has finished animating.
	/// </summary>
	public void PauseGame()
	{
		menuManager.ShowMenu(menus.pauseMenu);
		
		Variables.startGame = false;
		Variables.pauseOn = true;
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
		// Shows the banner ad while paused; ResumeGame hides it again.
		BannerAndInterstital.Instance.ShowBanner();
	}	
	
	public void ResumeGame()
	{
		// The game object is reactivated at once, but the flags and the clock wait in
		// WaitForPauseMenuToClose until no pause menu is active.
		BannerAndInterstital.Instance.HideBanner();
		menuManager.ShowMenu(menus.gamePlayMenu);
		
		// Ends a pause wait or a clock that is still running, so only the clock started once
		// the menus have closed counts.
		StopAllCoroutines();
		//should wait until pause menu closed to start game
		StartCoroutine(WaitForPauseMenuToClose());
		//activate Game
		if (GeneralSettings.world2CurrentLevel == 8)
		{
			//activation current game
			switch (GeneralSettings.world2GameNumberInLevel[8])
			{
			// Same game-number mapping as in Awake.
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive(true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive(true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive(true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive(true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive(true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive(true);
				break;
			default:
				break;
			}
		}
		else if (GeneralSettings.world2CurrentLevel == 9)
		{
			switch (GeneralSettings.world2GameNumberInLevel[9])
			{
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive(true);
				break;
			default:
				break;
			}
		}
		else{}
		
		// Swaps the menu music back to the in-game track and plays the click.
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// The do-while waits at least one frame, then waits until both the pause and penalty menus are
	/// inactive before play resumes.
	/// </summary>
	IEnumerator WaitForPauseMenuToClose()
	{
		do 
		{
			yield return null;
		} while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		// Restarting the clock here, after the flags are set, matters because both clock loops
		// stop at once while startGame is false.
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		if (GeneralSettings.world2CurrentLevel == 8)
			StartCoroutine(Playtimer());
		else if (GeneralSettings.world2CurrentLevel == 9)
			StartCoroutine(CountdownTimer());
	}
	
	/// <summary>
	/// Finds the first of the four list slots whose text equals the found object's name and refills
	/// that slot. The key argument is not read.
	/// </summary>
	public void ChangeObjectInList(string key, string value)
	{
		if (items.item1text.text.Equals(value))
			SetAndRemoveText(items.item1text, items.item1AnimHolder);
		else if (items.item2text.text.Equals(value))
			SetAndRemoveText(items.item2text, items.item2AnimHolder);
		else if (items.item3text.text.Equals(value))
			SetAndRemoveText(items.item3text, items.item3AnimHolder);
		else if (items.item4text.text.Equals(value))
			SetAndRemoveText(items.item4text, items.item4AnimHolder);
	}
	
	/// <summary>
	/// Puts the next entry from hiddenObjectsDictionary into the freed slot, or empties the slot
	/// when none are left. EnableCollider then consumes that same entry.
	/// </summary>
	void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
	{
		if (hiddenObjectsDictionary.Count > 0)
		{
			// This must read First() before EnableCollider removes it, so the slot text and the
			// collider that is enabled belong to the same entry.
			itemText.text = hiddenObjectsDictionary.First().Value;
			itemAnimationHolder.animation.Play("ItemsAnimation");
		}
		else
		{
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
		}
		// Each refill makes one more scene object clickable, so the clickable set grows as the
		// list is cleared.
		EnableCollider();
	}
		
	/// <summary>
	/// Enables the collider of the scene object tied to the first dictionary key, then removes that
	/// key. Example: key "Nest" enables Object_3. A key with no case still gets removed without
	/// enabling anything.
	/// </summary>
	public void EnableCollider()
	{
		if (hiddenObjectsDictionary.Count > 0)
		{
			// Keys are matched exactly, including case and spaces, against the names the
			// dictionary was filled with.
			switch (hiddenObjectsDictionary.First().Key)
			{
			case "Pinecone":
				GameObject.Find("Object_1").collider2D.enabled = true;
				break;
			case "Playing Card":
				GameObject.Find("Object_2").collider2D.enabled = true;
				break;
			case "Nest":
				GameObject.Find("Object_3").collider2D.enabled = true;
				break;
			case "Binoculars":
				GameObject.Find("Object_4").collider2D.enabled = true;
				break;
			case "Bottle":
				GameObject.Find("Object_5").collider2D.enabled = true;
				break;
			case "Padlock":
				GameObject.Find("Object_6").collider2D.enabled = true;
				break;
			case "Shoe":
				GameObject.Find("Object_7").collider2D.enabled = true;
				break;
			case "Key":
				GameObject.Find("Object_8").collider2D.enabled = true;
				break;
			case "Bell":
				GameObject.Find("Object_9").collider2D.enabled = true;
				break;
			case "Hand Fan":
				GameObject.Find("Object_10").collider2D.enabled = true;
				break;
			case "Pearl":
				GameObject.Find("Object_11").collider2D.enabled = true;
				break;
			case "Goblet":
				GameObject.Find("Object_12").collider2D.enabled = true;
				break;
			case "Tractor":
				GameObject.Find("Object_13").collider2D.enabled = true;
				break;
			case "Mask":
				GameObject.Find("Object_14").collider2D.enabled = true;
				break;
			case "Butterfly":
				GameObject.Find("Object_15").collider2D.enabled = true;
				break;
			case "Mushrooms":
				GameObject.Find("Object_16").collider2D.enabled = true;
				break;
			case "Watering Can":
				GameObject.Find("Object_17").collider2D.enabled = true;
				break;
			case "Pears":
				GameObject.Find("Object_18").collider2D.enabled = true;
				break;
			case "Telescope":
				GameObject.Find("Object_19").collider2D.enabled = true;
				break;
			case "Ship":
				GameObject.Find("Object_20").collider2D.enabled = true;
				break;
			case "Books":
				GameObject.Find("Object_21").collider2D.enabled = true;
				break;
			case "Cat":
				GameObject.Find("Object_22").collider2D.enabled = true;
				break;
			case "Crow":
				GameObject.Find("Object_23").collider2D.enabled = true;
				break;
			case "Microscope":
				GameObject.Find("Object_24").collider2D.enabled = true;
				break;
			case "Giraffe":
				GameObject.Find("Object_25").collider2D.enabled = true;
				break;
			case "Helmet":
				GameObject.Find("Object_26").collider2D.enabled = true;
				break;
			case "Bow":
				GameObject.Find("Object_27").collider2D.enabled = true;
				break;
			case "Globe":
				GameObject.Find("Object_28").collider2D.enabled = true;
				break;
			case "Antlers":
				GameObject.Find("Object_29").collider2D.enabled = true;
				break;
			case "Sunflowers":
				GameObject.Find("Object_30").collider2D.enabled = true;
				break;
			case "Arrows":
				GameObject.Find("Object_31").collider2D.enabled = true;
				break;
			case "Grapes":
				GameObject.Find("Object_32").collider2D.enabled = true;
				break;
			case "Chinese Doll":
				GameObject.Find("Object_33").collider2D.enabled = true;
				break;
			case "Lipstick":
				GameObject.Find("Object_34").collider2D.enabled = true;
				break;
			case "Crown":
				GameObject.Find("Object_35").collider2D.enabled = true;
				break;
			case "Hot Dog":
				GameObject.Find("Object_36").collider2D.enabled = true;
				break;
			case "Firelock":
				GameObject.Find("Object_37").collider2D.enabled = true;
				break;
			case "Scroll":
				GameObject.Find("Object_38").collider2D.enabled = true;
				break;
			case "Pancakes":
				GameObject.Find("Object_39").collider2D.enabled = true;
				break;
			case "Pitcher":
				GameObject.Find("Object_40").collider2D.enabled = true;
				break;
			case "Yellow Rose":
				GameObject.Find("Object_41").collider2D.enabled = true;
				break;
			case "Bird Cage":
				GameObject.Find("Object_42").collider2D.enabled = true;
				break;
			default:
				break;
			}
			// Removing the entry after the switch keeps First() the same for the whole call.
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
		}
	}	
	
	/// <summary>
	/// Adds pointsPerObject times the current multiplier. Example: 10 points with combo3x set adds
	/// 30; with no flag set it adds 10.
	/// </summary>
	public void AddScore (int pointsPerObject)
	{
		if (combos.combo2x)
			pointsSum += 2 * pointsPerObject;
		else if (combos.combo3x)
			pointsSum += 3 * pointsPerObject;
		else if (combos.combo4x)
			pointsSum += 4 * pointsPerObject;
		else if (combos.combo5x)
			pointsSum += 5 * pointsPerObject;
		else if (combos.combo6x)
			pointsSum += 6 * pointsPerObject;
		else
			pointsSum += 1 * pointsPerObject;

		// The score is mirrored into GeneralSettings so that code outside this scene can read it.
		GeneralSettings.world2PointsSum = pointsSum;
	}
	
	/// <summary>
	/// Moves the combo up one level on each correct find. From an empty bar it starts 2x, and a
	/// find while the bar is still draining moves 2x to 3x and so on, up to 6x.
	/// </summary>
	public void FillCombo ()
	{
		// No level-up happens when no hidden objects are counted, but the sound and the idle reset
		// below still run.
		if (numberOfHiddenObjects > 0)
		{
			// A bar that is exactly full with a flag set matches no branch, so finding again
			// before any drain leaves the level unchanged.
			if (combos.comboFull.fillAmount == 0.0f)
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo2x)
			{
				// The bar is refilled on every step, so each level gets a fresh three-second drain
				// from ComboByTime.
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = false;
				combos.combo3x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo3x)
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo4x)
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo5x)
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
			else if (combos.comboFull.fillAmount < 1.0f && combos.combo6x)
			{
				// At 6x only the bar is refilled; 6x is the highest level.
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		SoundManager.Instance.SoundCorrectPlay();
		// A correct find restarts the idle hint nudge.
		hints.hintInactivityTime = 10.0f;
	}
	
	/// <summary>
	/// Per-frame combo drain. The bar loses 0.333333 per second, so a full bar empties in about 3 s
	/// and then every flag is cleared, dropping the multiplier to 1x.
	/// </summary>
	public void ComboByTime ()
	{
		//decrease combo 2x: 1f-0.333333f-0.666666f-1f
		if (combos.combo2x)
		{
			// Uses Time.deltaTime, so the method must be called every frame for the drain to take
			// about three seconds.
			combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if (combos.combo3x)
		{
			combos.combo2x = false;
			combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if (combos.combo4x)
		{
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if (combos.combo5x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else if (combos.combo6x)
		{
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= 0.333333f * Time.deltaTime;
			if (combos.comboFull.fillAmount <= 0f)
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		}
		else
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
	}
	
	/// <summary>
	/// Starts or extends the 2 s wrong-answer window, counts the miss and places a pooled marker
	/// where the click happened.
	/// </summary>
	public void WrongAnswer ()
	{
		isWrongAnswer = true;
		timerForWrongAnswers = 2.0f;
		
		//increase wrongAnswerNumber by 1
		if (timerForWrongAnswers >= 0.0f)
			numberOfWrongAnswers++;
		
		// Only the ray origin is used, which puts the marker under the pointer at z 20.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 origin = ray.origin;
		
		// If the pool returns null, the miss is still counted, but no marker, sound, combo reset
		// or hint removal follows.
		GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject();
		if (wrongAnswerObject == null)
			return;
		//wrongAnswer object position and rotation
		wrongAnswerObject.transform.position = new Vector3(origin.x, origin.y, 20f);
		// The marker takes this controller's rotation.
		wrongAnswerObject.transform.rotation = transform.rotation;
		//wrongAnswer object activation
		wrongAnswerObject.SetActive(true);
		//play minus sound
		SoundManager.Instance.SoundWrongPlay();
		//reset combo and disable hint on wrong answer
		ResetCombo();
		// A miss also removes any shown hint and re-enables the hint button.
		DisableHint();
	}
	
	/// <summary>
	/// Clears the streak and hides every active wrong-answer marker, but only when there was at
	/// least one miss.
	/// </summary>
	public void ResetWrongAnswers()
	{
		if (numberOfWrongAnswers > 0)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0.0f;
			isWrongAnswer = false;
			// Markers are found by the "WrongAnswer" tag, so pooled markers need that tag.
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			if (wrongArray != null)
			{
				for (int i = 0; i < wrongArray.Length; ++i)
					wrongArray[i].SetActive(false);
			}
			else
				Debug.LogWarning("wrongArray is null: " + wrongArray);
		}
	}

	/// <summary>
	/// Runs every frame from Update. Five misses inside the chained window swap the normal pause
	/// for the penalty menu.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers ()
	{
		if (numberOfWrongAnswers >= 5)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0.0f;
			isWrongAnswer = false;
			
			// PauseGame shows the pause menu first and starts its wait. Hiding that menu right
			// after ends the wait at once, as the comment in WaitForAnimation describes.
			PauseGame();
			//disable pauseMenu
			if (menus.pauseMenu.activeSelf)
				menus.pauseMenu.SetActive(false);
			//show penaltyPauseMenu
			menuManager.ShowMenu(menus.penaltyPauseMenu);
			// Calls Start by message so the penalty menu reruns its setup each time it opens.
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		}
	}

	/// <summary>
	/// Clears every multiplier and empties the bar, so the next find starts again at 2x.
	/// </summary>
	public void ResetCombo()
	{
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0f;
	}
	
	//hint function
	public void Hint()
	{
		// A second press while a hint is shown buys nothing but still resets the combo.
		if (!hints.hintOn)
		{
			// Coins are deducted and saved before the marker is placed.
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				// Saving right away keeps the deduction even if the session ends early.
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt("coins", GeneralSettings.coins);
				PlayerPrefs.Save();
				// Layer -1 and time 0 restart the lost-coins animation from its start on every
				// purchase.
				hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
				
				//show hint object
				HintTheObject();
			}
			else
			{
				Debug.LogWarning("coins<: ");
				//show menu for buying coins
				BuyCoins();
			}
		}
		//reset combo
		ResetCombo();
		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Marks the first child of "HiddenObjects" whose collider is enabled. Objects become clickable
	/// through EnableCollider, so this is one of the objects currently on the list.
	/// </summary>
	void HintTheObject()
	{
		// If no object named "HiddenObjects" is active, only a warning is logged and no hint is
		// shown.
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		if (hiddenObjects != null)
		{
			//get children count
			int childrenCount = hiddenObjects.transform.childCount;
			//find first enabled Object
			for (int i = 0; i < childrenCount; ++i)
			{
				// Children with a disabled collider are skipped, because they are not yet on the
				// list.
				if (!hiddenObjects.transform.GetChild(i).collider2D.enabled)
					continue;
				//get hint object from pool
				GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
				// An empty pool stops here with hintOn still false, so the paid coins bring no
				// hint.
				if (hintObject == null)
					return;
				
				// Setting hintOn starts the 1.5 s timer in DisableHintAfterSeconds.
				hints.hintOn = true;
				//hint object position
				hintObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, 
				                                                 hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
				// The marker is placed on the child's x and y at z 20 and takes the child's
				// rotation.
				hintObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
				//hint object activation
				hintObject.SetActive(true);
				//disable button hint
				if (hintObject.activeInHierarchy)
					DisableBtnHint();
				
				break;
			}
		}
		else
		{
			Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
		}
	}
	
	//Disable hint
	public void DisableHint()
	{
		// Resets both hint timers to their starting values and hides every shown marker.
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10.0f;
		// Markers are found by the "Hint" tag, the same tag DisableHintAfterSeconds uses.
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		if (hintsArray != null)
		{
			foreach(GameObject hint in hintsArray)
				hint.SetActive(false);
			
			// This re-enables the button even when the player cannot afford a hint.
			EnableBtnHint();
		}
		else
			Debug.LogWarning("hintsArray is null: " + hintsArray);
	}
	
	/// <summary>
	/// Used at start and after a hint expires, so the button is re-enabled only when a hint is
	/// affordable.
	/// </summary>
	void CheckCoinsForHint()
	{
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
			EnableBtnHint();
		else {}
	}
	
	/// <summary>
	/// Only interactable is changed; the button stays visible either way.
	/// </summary>
	void EnableBtnHint()
	{
		hints.btnHint.interactable = true;
	}
	
	void DisableBtnHint()
	{
		hints.btnHint.interactable = false;
	}

	//video for coins functions
	//inactive game and show menu for buying coins
	void BuyCoins()
	{
		// Any UnityException from the menu, game or sound calls is caught and logged, leaving the
		// steps after the failing call undone.
		try
		{
			// Shows the coin-video menu. The flags set below end the clock and the per-frame work
			// until VideoForCoinsYes or VideoForCoinsNo clears them.
			menuManager.ShowMenu(menus.videoForCoinsMenu);
			//stop game
			Variables.startGame = false;
			Variables.pauseOn = true;
			// The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
			StopAllCoroutines();
			//deactivate game
			if (GeneralSettings.world2CurrentLevel == 8)
			{
				// Same game-number mapping as in Awake; the playing game is hidden while the menu
				// is open.
				switch (GeneralSettings.world2GameNumberInLevel[8])
				{
				case 1:
					if (games.game1.activeSelf)
						games.game1.SetActive(false);
					break;
				case 2:
					if (games.game2.activeSelf)
						games.game2.SetActive(false);
					break;
				case 3:
					if (games.game3.activeSelf)
						games.game3.SetActive(false);
					break;
				case 4:
					if (games.game4.activeSelf)
						games.game4.SetActive(false);
					break;
				case 5:
					if (games.game5.activeSelf)
						games.game5.SetActive(false);
					break;
				case 6:
					if (games.game6.activeSelf)
						games.game6.SetActive(false);
					break;
				default:
					break;
				}
			}
			else if (GeneralSettings.world2CurrentLevel == 9)
			{
				switch (GeneralSettings.world2GameNumberInLevel[9])
				{
				case 1:
					if (games.gameTA.activeSelf)
						games.gameTA.SetActive(false);
					break;
				default:
					break;
				}
			}
			else{}
			
			//reset combo, disable hint, play backgroundMusic, endSound
			ResetCombo();
			// The hint button is re-enabled here, even though the player could not pay.
			DisableHint();
			
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			SoundManager.Instance.SoundClickPlay();
		}
		catch (UnityException ex)
		{
			// Only the message is logged; the flags set before the failure stay as they are.
			Debug.LogError("ex.Message: " + ex.Message);
		}
	}
	
	/// <summary>
	/// Starts the rewarded video and resumes play in the same call, without waiting for the video
	/// to finish.
	/// </summary>
	public void VideoForCoinsYes()
	{
		//buy coins through watching a video
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
		//variables stuff
		Variables.startGame = true;
		// The flags are set before the new clock starts, because both clock loops stop at once
		// while startGame is false.
		Variables.pauseOn = false;
		//activation game activation
		if (GeneralSettings.world2CurrentLevel == 8)
		{
			//activation current game
			switch (GeneralSettings.world2GameNumberInLevel[8])
			{
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive(true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive(true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive(true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive(true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive(true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive(true);
				break;
			default:
				break;
			}
			//start playtimer
			StartCoroutine(Playtimer());
		}
		else if (GeneralSettings.world2CurrentLevel == 9)
		{
			switch (GeneralSettings.world2GameNumberInLevel[9])
			{
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive(true);
				break;
			default:
				break;
			}
			//start countdownTimer
			StartCoroutine(CountdownTimer());
		}
		else {}
		
		// Returns to the in-game music, mirroring the switch made in BuyCoins.
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		
		SoundManager.Instance.SoundClickPlay();
		//active menu
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
	/// <summary>
	/// Declines the video and resumes play exactly as VideoForCoinsYes does, only without starting
	/// the video.
	/// </summary>
	public void VideoForCoinsNo()
	{
		//variables stuff
		Variables.startGame = true;
		// Clears the pause that BuyCoins set, so Update work and the clock run again.
		Variables.pauseOn = false;
		//activation game activation
		if (GeneralSettings.world2CurrentLevel == 8)
		{
			//activation current game
			switch (GeneralSettings.world2GameNumberInLevel[8])
			{
			case 1:
				if (!games.game1.activeSelf)
					games.game1.SetActive(true);
				break;
			case 2:
				if (!games.game2.activeSelf)
					games.game2.SetActive(true);
				break;
			case 3:
				if (!games.game3.activeSelf)
					games.game3.SetActive(true);
				break;
			case 4:
				if (!games.game4.activeSelf)
					games.game4.SetActive(true);
				break;
			case 5:
				if (!games.game5.activeSelf)
					games.game5.SetActive(true);
				break;
			case 6:
				if (!games.game6.activeSelf)
					games.game6.SetActive(true);
				break;
			default:
				break;
			}
			//start playtimer
			StartCoroutine(Playtimer());
		}
		else if (GeneralSettings.world2CurrentLevel == 9)
		{
			switch (GeneralSettings.world2GameNumberInLevel[9])
			{
			case 1:
				if (!games.gameTA.activeSelf)
					games.gameTA.SetActive(true);
				break;
			default:
				break;
			}
			//start countdownTimer
			StartCoroutine(CountdownTimer());
		}
		else {}
		
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();
		SoundManager.Instance.SoundClickPlay();
		
		SoundManager.Instance.SoundClickPlay();
		//active menu
		menuManager.ShowMenu(menus.gamePlayMenu);
	}

	//objects click function
	public string RaycastFunct2D (Vector3 v)
	{
		// Turns a screen position, such as Input.mousePosition, into a world point on the 2D
		// plane.
		Vector2 origin = Camera.main.ScreenToWorldPoint (v);
		// A zero-direction ray hits only a collider containing that point. Disabled colliders are
		// not hit, so only objects enabled through EnableCollider can be clicked.
		RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero);
		// Returns the name of the hit object; a collider on a child returns that child's name.
		if (hit.collider != null) {
			return hit.transform.name;
		}

		// An empty string means the click hit nothing.
		return string.Empty;
	}

}
