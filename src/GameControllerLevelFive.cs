/*
 * Runs one hidden-object round for level 7 or level 8. Awake saves the level, hides every menu and
 * game, activates the game chosen by GeneralSettings.gameNumberInLevel and schedules StartGame,
 * which opens the gameplay menu and starts either a stopwatch (level 7) or a 30-second countdown
 * (level 8). While Variables.startGame is true, Update drives the hint-button nudge, hint expiry
 * and the two-second window that counts wrong clicks, and opens a penalty menu at five. Found
 * objects go through ChangeObjectInList, which refills an item slot from hiddenObjectsDictionary
 * and enables the next target's collider, while AddScore, FillCombo and ComboByTime keep the score
 * multiplier. Pausing, the video-for-coins menu and resuming all switch Variables.startGame and
 * Variables.pauseOn together and start a fresh timer coroutine on the way back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class GameControllerLevelFive : MonoBehaviour
{
	/// <summary>
	/// Holds the penalty menu's script so that PauseGameOnFiveWrongAnswers can rerun its Start each
	/// time the penalty menu opens.
	/// </summary>
	[System.Serializable]
	public class ScriptsL5
	{
		public PenaltyPauseMenu penaltyPauseMenuScript;
	}

	/// <summary>
	/// Four item slots: each text shows the name of a target still to find, and the matching holder
	/// plays the show or disappear animation when ChangeObjectInList refills that slot.
	/// </summary>
	[System.Serializable]
	public class ItemsL5
	{
		public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
		public Text item1text, item2text, item3text, item4text;
	}

	/// <summary>
	/// FillCombo moves the multiplier up one flag at a time, and AddScore reads the first true flag
	/// from 2x to 6x. comboFull's fill is the time left before ComboByTime clears the flags.
	/// </summary>
	[System.Serializable]
	public class CombosL5
	{
		public Image comboFull;
		public bool combo2x, combo3x, combo4x, combo5x, combo6x;
	}

	/// <summary>
	/// Awake activates at most one of these: game1 to game6 for level 7, chosen by
	/// gameNumberInLevel[7], or gameTA for level 8 when gameNumberInLevel[8] is 1.
	/// </summary>
	[System.Serializable]
	public class GamesL5
	{
		public GameObject game1, game2, game3, game4, game5, game6, gameTA;
	}

	/// <summary>
	/// All five menus are registered in menuManager.disabledObjects and disabled in Awake, before
	/// any of them is shown.
	/// </summary>
	[System.Serializable]
	public class MenusL5
	{
		public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
	}

	/// <summary>
	/// hintOn is true while a hint marker is shown. hintDisableTime counts down the 1.5 seconds the
	/// marker stays, and hintInactivityTime counts down the 10 seconds of idle play before the hint
	/// button animates. The two ints are animator state hashes set in Awake.
	/// </summary>
	[System.Serializable]
	public class HintL5
	{
		public GameObject buttonHintAnimHolder;
		public Button btnHint;
		public bool hintOn;
		public float hintDisableTime, hintInactivityTime;
		public Animator lostCoinsAnimator;
		public int buyCoinsState, lostCoinsState;
	}

	/// <summary>
	/// Holds the hash of the Bingo2Animation state path, computed once in Awake with
	/// Animator.StringToHash.
	/// </summary>
	[System.Serializable]
	public class BingoL5
	{
		public int bingoStateHash;
	}

	//Scripts to disable
	public ScriptsL5 scripts;

	//Items
	public ItemsL5 items;

	//Combos
	public CombosL5 combos;

	//Games
	public GamesL5 games; //enable only one of them

	//Menus
	public MenusL5 menus;

	//Hints
	public HintL5 hints;

	//Bingos
	public BingoL5 bingos;

	//MenuManager
	public MenuManager menuManager;

	//play time
	private int playTime;
	/// <summary>
	/// minutes and seconds are derived from playTime or timeInt on each timer tick and only feed
	/// timeText.
	/// </summary>
	private int minutes;
	private int seconds;
	public Text timeText;

	//item text component reference
	private GameObject item1;
	private GameObject item2;
	private GameObject item3;
	private GameObject item4;
	private Text item1text;
	private Text item2text;
	private Text item3text;
	private Text item4text;

	/// <summary>
	/// The running score of this round. AddScore copies it to GeneralSettings.pointsSum after every
	/// addition.
	/// </summary>
	[HideInInspector]
	public int pointsSum = 0;

	/// <summary>
	/// FillCombo only changes the multiplier while this count is above zero; this class only ever
	/// sets it to zero.
	/// </summary>
	[HideInInspector]
	public int numberOfHiddenObjects = 0;

	/// <summary>
	/// Maps each remaining target key, which EnableCollider uses to pick the scene object, to the
	/// name shown in the item slots. This class never creates it, so it must be assigned before
	/// ChangeObjectInList or EnableCollider runs; EnableCollider consumes entries from the front.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> hiddenObjectsDictionary;

	//Start game countdown
	[HideInInspector]
	public float startGameTime;

	//Decrement time for wrong answers
	[HideInInspector]
	public float timerForWrongAnswers = 0f;
	/// <summary>
	/// While this is true, Update drains timerForWrongAnswers. Each wrong click sets the timer to 2
	/// seconds, and if the timer reaches 0 before the next click, the count goes back to 0.
	/// Example: clicks at 0, 1.5 and 3 seconds count up to 3, while a gap of more than 2 seconds
	/// starts again from 1.
	/// </summary>
	private bool isWrongAnswer=false;
	[HideInInspector]
	public int numberOfWrongAnswers = 0;

	//Timer for countdown levels
	private int timeInt;
	/// <summary>
	/// Seconds left on the level 8 countdown, set to 30 in Awake. CountdownTimer reads the value on
	/// each tick, so anything written here shows at the next second.
	/// </summary>
	public int TimeInt {
		get {return timeInt;}
		set {timeInt = value;}
	}

	//Set normal font for lang=en and Thai font for lang=th
	public Font[] normalFonts;
	/// <summary>
	/// Paired by index with normalFonts. ChangeFontForThai reads indexes 0 to 2 of both arrays, so
	/// each needs at least three fonts.
	/// </summary>
	public Font[] thaiFonts;
	/// <summary>
	/// Records which font set is applied, so that ChangeFontForThai only swaps fonts when the
	/// chosen language and this flag disagree.
	/// </summary>
	public bool usingThaiFont = false;

	//Awake
	private void Awake()
	{
		PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
		PlayerPrefs.SetInt ("world", GeneralSettings.currentWorld);
		PlayerPrefs.Save();
		print ("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

		// Delay in seconds before StartGame is invoked at the end of Awake.
		startGameTime = 1.25f;

		pointsSum = numberOfHiddenObjects = 0;
		GeneralSettings.pointsSum = 0;

		items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

		timerForWrongAnswers = 0f;
		numberOfWrongAnswers = 0;

		bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

		// The countdown always starts from 30 seconds here. Resuming from a pause or from the
		// video menu continues from the current value instead of resetting it.
		timeInt = 30;

		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

		// menuManager is handed the five menus of this level before any of them is disabled.
		menuManager.disabledObjects = new GameObject[5];
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects [3] = menus.gamePlayMenu;
		menuManager.disabledObjects [4] = menus.videoForCoinsMenu;

		// Every menu is disabled, so none shows until StartGame opens the gameplay menu.
		menuManager.DisableObject(menus.pauseMenu);
		menuManager.DisableObject(menus.highScoreMenu);
		menuManager.DisableObject(menus.penaltyPauseMenu);
		menuManager.DisableObject(menus.gamePlayMenu);
		menuManager.DisableObject(menus.videoForCoinsMenu);

		// All games are turned off first, so only the one selected below can be active, even if
		// several were left active in the scene.
		games.game1.SetActive(false);
		games.game2.SetActive(false);
		games.game3.SetActive(false);
		games.game4.SetActive(false);
		games.game5.SetActive(false);
		games.game6.SetActive(false);
		games.gameTA.SetActive(false);

		// An unknown level, a game number outside 1 to 6 for level 7, or a number other than 1 for
		// level 8 leaves every game inactive, although StartGame still runs.
		if (GeneralSettings.currentLevel == 7) 
		{
			switch (GeneralSettings.gameNumberInLevel[7]) 
			{
			case 1:
				// All games were just turned off, so the activeSelf checks only skip a redundant
				// SetActive.
				if (!games.game1.activeSelf) 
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
		else if(GeneralSettings.currentLevel == 8)
		{
			switch (GeneralSettings.gameNumberInLevel[8]) {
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

		// Invoke calls StartGame by name after startGameTime seconds, so this string must match
		// the method name.
		Invoke("StartGame", startGameTime);

		// Only enables the hint button when coins suffice; it never disables it here.
		CheckCoinsForHint();


		/*-------------MUSIC------------------------*/
		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();

		ChangeFontForThai();
	
	}
	
	
	/// <summary>
	/// Swaps fonts on every Text that Resources.FindObjectsOfTypeAll returns, which includes
	/// inactive objects. Going to Thai, normalFonts[i] becomes thaiFonts[i] for i from 0 to 2, any
	/// other font becomes thaiFonts[0], and each text is passed through ThaiFontAdjuster.Adjust.
	/// Going back maps thaiFonts[i] to normalFonts[i] and any other font to normalFonts[0], but the
	/// text is not changed back.
	/// </summary>
	public void ChangeFontForThai()
	{
		// The usingThaiFont check makes a second call with the same language do nothing, so no
		// text is adjusted twice.
		if (PlayerPrefs.GetString ("choosenLanguage") == "_th" && usingThaiFont == false) {
			usingThaiFont=true;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			for (int i=0; i< texts.Length; i++) {
				if (texts[i].font == normalFonts [0]) {
					texts[i].font = thaiFonts [0];
				} else if (texts[i].font == normalFonts [1]) {
					texts[i].font = thaiFonts [1];
				} else if (texts[i].font == normalFonts [2]) {
					texts[i].font = thaiFonts [2];
				} else {
					texts[i].font = thaiFonts [0];
				}
				
				texts[i].text=ThaiFontAdjuster.Adjust(texts[i].text);
			}
		}
		
		if (PlayerPrefs.GetString ("choosenLanguage") != "_th" && usingThaiFont==true) {
			usingThaiFont=false;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();
			for (int i=0; i< texts.Length; i++) {
				if (texts[i].font == thaiFonts [0]) {
					texts[i].font = normalFonts [0];
				} else if (texts[i].font == thaiFonts [1]) {
					texts[i].font = normalFonts [1];
				} else if (texts[i].font == thaiFonts [2]) {
					texts[i].font = normalFonts [2];
				} else {
					texts[i].font = normalFonts [0];
				}
			}
		}
	}
	
	/// <summary>
	/// Called through Invoke from Awake. Resets the combo and clock values and starts the timer for
	/// the level; a level other than 7 or 8 gets no timer.
	/// </summary>
	private void StartGame()
	{
		HelperClass.AdjustThaiLanguageForAllTextComponents();
		menuManager.ShowMenu(menus.gamePlayMenu);
		// This flag lets Update run the hint, penalty and wrong-answer logic, and it keeps the
		// timer loops running.
		Variables.startGame = true;

		combos.comboFull.fillAmount = 0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

		playTime = 0;
		seconds = 0;
		minutes = 0;

		if(GeneralSettings.currentLevel==7)
		{
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.currentLevel==8)
		{
			// Shows 00:30 at once. CountdownTimer first writes the display one second later, when
			// it shows 00:29.
			timeText.text = string.Format ("{0:00}:{1:00}", minutes, 30); //because UI text item is greayer at start
			StartCoroutine(CountdownTimer());
		}

	}

	//Update is called once per frame
	private void Update ()
	{
		// Nothing in this block runs while paused or before StartGame, so the hint and
		// wrong-answer timers freeze instead of advancing.
		if (Variables.startGame) 
		{
			HintBtnInactivity();

			DisableHintAfterSeconds();

			if(isWrongAnswer)
			{
				timerForWrongAnswers-=Time.deltaTime;
			}

			// Once the 2-second window has drained, the streak ends and the count restarts from 0.
			if(timerForWrongAnswers<=0f)
			{
				timerForWrongAnswers=0f;
				numberOfWrongAnswers=0;
				isWrongAnswer=false;
			}

			// Checked after the decay, so five wrong clicks only count if each came before the
			// previous window ran out.
			PauseGameOnFiveWrongAnswers();
		}

		// Kept outside the startGame check so that Escape can also resume from a pause.
		PauseGameOnBackspace ();
	}
	
	/// <summary>
	/// KeyCode.Escape also maps to the Android back button. It pauses a running game, resumes a
	/// paused one, and does nothing when neither flag is set.
	/// </summary>
	private void PauseGameOnBackspace()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if(Variables.startGame==true)
			{
				PauseGame();
			}
			else if(Variables.pauseOn==true)
			{
				ResumeGame();
			}

		}
	}


	/// <summary>
	/// Counts whole seconds in playTime and writes mm:ss. playTime is only zeroed in StartGame, so
	/// after a pause the stopwatch continues where it stopped. Example: playTime 125 gives seconds
	/// 5 and minutes 2, shown as 02:05; minutes wrap at 60, so 3600 shows 00:00.
	/// </summary>
	private IEnumerator Playtimer() //for free play stopwatch mode
	{
		// The flag is read before each wait, and the loop ends once a pause clears it. The pausing
		// paths also stop this coroutine with StopAllCoroutines.
		while(Variables.startGame==true)
		{
			yield return new WaitForSeconds(1);
			playTime++;
			seconds = playTime % 60;
			minutes = playTime/60 % 60;
			timeText.text = string.Format ("{0:00}:{1:00}",minutes, seconds);						
		}
	}

	/// <summary>
	/// Each second lowers timeInt by one and shows mm:ss. The clock sound plays on ticks that start
	/// from 5 down to 1. Example: at timeInt 5 the clock plays, the value becomes 4 and the display
	/// shows 00:04.
	/// </summary>
	private IEnumerator CountdownTimer()
	{
		while(Variables.startGame==true)
		{
			yield return new WaitForSeconds(1);
			if(timeInt>0)
			{
				if(timeInt<=5 && timeInt>0) 
				{
					SoundManager.Instance.ClockPlay();
				}

				timeInt--;
				seconds = timeInt % 60;
				minutes = timeInt/60 % 60;
				timeText.text = string.Format ("{0:00}:{1:00}",minutes, seconds);						
			}
			else
			{
				// Once timeInt is 0, minutes is also 0 from the last tick, so this shows 00:00.
				// This branch repeats every second, stopping the clock sound and playing the end
				// sound, until startGame turns false.
				timeText.text = string.Format ("{0:00}:{1:00}",minutes, timeInt); //minutes=0; so 0:00
				SoundManager.Instance.ClockPlayStop();
				SoundManager.Instance.ClockEndPlay();

			}

		}
	}



	
	//////////////////////
	/////	Hint	//////
	//////////////////////
		
	private void HintBtnInactivity()
	{
		// With no hint shown and enough coins, the 10-second idle timer drains each frame. Once it
		// drops below 0, the next frame plays the hint button animation and sound and restarts the
		// timer at 10. Without enough coins, or while a hint is showing, the timer is held at 10;
		// FillCombo also resets it on each find. Example: at 60 frames per second the nudge comes
		// about every 600 frames.
		if (hints.hintInactivityTime>=0 && hints.hintOn==false && GeneralSettings.coins>=GeneralSettings.coinsForHint) {
			hints.hintInactivityTime-=Time.deltaTime;
				
		} else if(hints.hintOn==false && GeneralSettings.coins>=GeneralSettings.coinsForHint){ //immediately show hint when inactivity time has passed
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime=10f;
				
		} else if(hints.hintOn==true || GeneralSettings.coins<GeneralSettings.coinsForHint){
			hints.hintInactivityTime=10f; //something is already hinted or coins<coinsForHint
		}
	}

	/// <summary>
	/// Only counts while a hint marker is shown. After 1.5 seconds it hides every active object
	/// tagged Hint, restores both timers, and re-enables the hint button only if coins still cover
	/// another hint, so the button stays off when they don't.
	/// </summary>
	private void DisableHintAfterSeconds()
	{
		//Disable hints after some time if item is not correct
		if (hints.hintOn==true) {
			hints.hintDisableTime-=Time.deltaTime;
					
			if(hints.hintDisableTime<=0)
			{
				hints.hintOn=!hints.hintOn; //false
	
				// FindGameObjectsWithTag returns only active objects, so markers that are already
				// hidden are not touched.
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				for(int i=0; i<hintsArray.Length; i++)
				{
					hintsArray[i].SetActive(false);
				}
	
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 1.5f;
						
				CheckCoinsForHint();
			}
		}
	}

	
	//Menu showing
	public IEnumerator WaitForAnimation(Animator animator)
	{
		// Yields at least one frame before reading the state. It then polls layer 0 until
		// normalizedTime reaches 1, meaning the current state has played once, and only then hides
		// the game and stops the timers.
		// A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
		AnimatorStateInfo animState;

		do
		{
			yield return null;
			animState = animator.GetCurrentAnimatorStateInfo(0);
		}while(animator.gameObject.activeInHierarchy && animState.normalizedTime<1f);

		// Hides the game that Awake activated, using the same choice by level and game number.
		if(GeneralSettings.currentLevel==7)
		{
			switch (GeneralSettings.gameNumberInLevel[7]) 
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
		else if(GeneralSettings.currentLevel==8)
		{
			switch (GeneralSettings.gameNumberInLevel[8]) {
			case 1:
				games.gameTA.SetActive(false);
				break;
			default:
				break;
			}
		}


		//Stop coroutine (stopwatch)
		StopAllCoroutines();

		//Reset combos and hints
		ResetCombo();
		// By this point every coroutine has been stopped, which ends the stopwatch or countdown.
		// DisableHint then hides the markers and enables the hint button without checking coins.
		DisableHint();

		//Stop main game music and play menu music
		SoundManager.Instance.BackgroundMusicStop();
		SoundManager.Instance.BackgroundMenuMusicPlay();

		SoundManager.Instance.SoundClickPlay();
	}


	
	/// <summary>
	/// The flags are set before the wait starts, so Update stops the hint and penalty logic and the
	/// timer loops end. WaitForAnimation hides the game after the pause menu's animation, while the
	/// banner is shown at once.
	/// </summary>
	public void PauseGame()
	{
		menuManager.ShowMenu(menus.pauseMenu);

		Variables.startGame = false; //both stop game so actively select resume button
		Variables.pauseOn = true;
		StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

		BannerAndInterstital.Instance.ShowBanner ();
	}

	/// <summary>
	/// Shows the gameplay menu and reactivates the game at once, but startGame stays false until
	/// WaitForPauseMenuToClose sees both pause menus inactive, so the timer and the Update logic
	/// only resume then.
	/// </summary>
	public void ResumeGame()
	{
		BannerAndInterstital.Instance.HideBanner ();
		menuManager.ShowMenu(menus.gamePlayMenu);
		// Ends a pause wait or a clock that is still running, so only the clock started once
		// the menus have closed counts.
		StopAllCoroutines();
		StartCoroutine(WaitForPauseMenuToClose());

		if(GeneralSettings.currentLevel==7)
		{
			switch (GeneralSettings.gameNumberInLevel[7]) 
			{
			case 1:
				if(games.game1.activeSelf==false)
				{
					games.game1.SetActive(true);
				}
				break;
			case 2:
				if(games.game2.activeSelf==false)
				{
					games.game2.SetActive(true);
				}
				break;
			case 3:
				if(games.game3.activeSelf==false)
				{
					games.game3.SetActive(true);
				}
				break;
			case 4:
				if(games.game4.activeSelf==false)
				{
					games.game4.SetActive(true);
				}
				break;
			case 5:
				if(games.game5.activeSelf==false)
				{
					games.game5.SetActive(true);
				}
				break;
			case 6:
				if(games.game6.activeSelf==false)
				{
					games.game6.SetActive(true);
				}
				break;
			}
		}
		else if(GeneralSettings.currentLevel==8)
		{
			switch (GeneralSettings.gameNumberInLevel[8]) {
			case 1:
				if(games.gameTA.activeSelf==false)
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

	/// <summary>
	/// Polls once per frame, and only restores the flags and starts a timer after both the pause
	/// and penalty menus are inactive. playTime and timeInt are not reset, so the clock continues
	/// from where it was.
	/// </summary>
	private IEnumerator WaitForPauseMenuToClose()
	{
		do
		{
			yield return null;
		}while(menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

		Variables.startGame = true;
		Variables.pauseOn = false;
		if (GeneralSettings.currentLevel == 7)
		{
			StartCoroutine (Playtimer ());
		}
		else if(GeneralSettings.currentLevel == 8)
		{
			StartCoroutine(CountdownTimer());
		}
	}



	/// <summary>
	/// Checks slots 1 to 4 in order and refills only the first slot whose text equals value. A
	/// value that is in no slot changes nothing.
	/// </summary>
	public void ChangeObjectInList(string key, string value)
	{
		//Check the list, and change objects in UI item text if all objects were found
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
	
	/// <summary>
	/// Both branches end in EnableCollider, so the name shown in the slot and the collider that
	/// gets enabled come from the same first entry, which EnableCollider then removes. With no
	/// entries left, the slot is cleared and plays its disappear animation.
	/// </summary>
	private void SetAndRemoveText (Text itemText, GameObject itemAnimationHolder)
	{
		if(hiddenObjectsDictionary.Count>0)
		{
			itemText.text = hiddenObjectsDictionary.First().Value;

			//Items animations of showing								
			itemAnimationHolder.animation.Play("ItemsAnimation");
		}
		else
		{
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
		}

		EnableCollider();
	}

	/// <summary>
	/// Takes the first entry that enumerating hiddenObjectsDictionary yields, enables the
	/// Collider2D on the scene object named for its key, and removes that entry, so each call
	/// advances one target. Example: a first key of Horse enables the collider on Object_2.
	/// </summary>
	public void EnableCollider()
	{
		if(hiddenObjectsDictionary.Count>0)
		{
			// GameObject.Find only sees active objects, so each Object_N must be active when its
			// key comes up. A key with no case enables nothing but is still removed below.
			switch(hiddenObjectsDictionary.First().Key)
			{
			case "Crow":
				GameObject.Find("Object_1").collider2D.enabled=true;
				break;
			case "Horse":
				GameObject.Find("Object_2").collider2D.enabled=true;
				break;
			case "Tiger":
				GameObject.Find("Object_3").collider2D.enabled=true;
				break;
			case "Paintbrush":
				GameObject.Find("Object_4").collider2D.enabled=true;
				break;
			case "Gloves":
				GameObject.Find("Object_5").collider2D.enabled=true;
				break;
			case "Teddy Bear":
				GameObject.Find("Object_6").collider2D.enabled=true;
				break;
			case "Electric Guitar":
				GameObject.Find("Object_7").collider2D.enabled=true;
				break;
			case "Newspeper":
				GameObject.Find("Object_8").collider2D.enabled=true;
				break;
			case "Rat":
				GameObject.Find("Object_9").collider2D.enabled=true;
				break;
			case "Camera":
				GameObject.Find("Object_10").collider2D.enabled=true;
				break;
			case "Car":
				GameObject.Find("Object_11").collider2D.enabled=true;
				break;
			case "Horn":
				GameObject.Find("Object_12").collider2D.enabled=true;
				break;
			case "Arrow":
				GameObject.Find("Object_13").collider2D.enabled=true;
				break;
			case "Apple":
				GameObject.Find("Object_14").collider2D.enabled=true;
				break;
			case "Clock":
				GameObject.Find("Object_15").collider2D.enabled=true;
				break;
			case "Comb":
				GameObject.Find("Object_16").collider2D.enabled=true;
				break;
			case "Paper Boat":
				GameObject.Find("Object_17").collider2D.enabled=true;
				break;
			case "Anchor":
				GameObject.Find("Object_18").collider2D.enabled=true;
				break;
			case "Clover":
				GameObject.Find("Object_19").collider2D.enabled=true;
				break;
			case "Trumpet":
				GameObject.Find("Object_20").collider2D.enabled=true;
				break;
			case "Boot":
				GameObject.Find("Object_21").collider2D.enabled=true;
				break;
			case "Helmet":
				GameObject.Find("Object_22").collider2D.enabled=true;
				break;
			case "Snail":
				GameObject.Find("Object_23").collider2D.enabled=true;
				break;
			case "Fan":
				GameObject.Find("Object_24").collider2D.enabled=true;
				break;
			case "Dog":
				GameObject.Find("Object_25").collider2D.enabled=true;
				break;
			case "Hat":
				GameObject.Find("Object_26").collider2D.enabled=true;
				break;
			case "Axe":
				GameObject.Find("Object_27").collider2D.enabled=true;
				break;
			case "Fire Extinguisher":
				GameObject.Find("Object_28").collider2D.enabled=true;
				break;
			case "Can":
				GameObject.Find("Object_29").collider2D.enabled=true;
				break;
			case "Butterfly":
				GameObject.Find("Object_30").collider2D.enabled=true;
				break;
			case "Work Bag":
				GameObject.Find("Object_31").collider2D.enabled=true;
				break;
			case "Letter T":
				GameObject.Find("Object_32").collider2D.enabled=true;
				break;
			case "Bowling Pin":
				GameObject.Find("Object_33").collider2D.enabled=true;
				break;
			case "Pipe":
				GameObject.Find("Object_34").collider2D.enabled=true;
				break;
			case "Firelock":
				GameObject.Find("Object_35").collider2D.enabled=true;
				break;
			case "Wooden Spoon":
				GameObject.Find("Object_36").collider2D.enabled=true;
				break;
			case "Sword":
				GameObject.Find("Object_37").collider2D.enabled=true;
				break;
			case "Screwdriver":
				GameObject.Find("Object_38").collider2D.enabled=true;
				break;
			case "Vase":
				GameObject.Find("Object_39").collider2D.enabled=true;
				break;
			case "Starfish":
				GameObject.Find("Object_40").collider2D.enabled=true;
				break;
			case "Spade":
				GameObject.Find("Object_41").collider2D.enabled=true;
				break;
			case "Rifle":
				GameObject.Find("Object_42").collider2D.enabled=true;
				break;

			}

			
			hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);

		}

	}



	//Add score
	public void AddScore(int pointsPerObject)
	{
		// The first true flag from 2x to 6x sets the multiplier, otherwise it is 1. Example: with
		// combo3x set, 10 points per object adds 30.
		if (combos.combo2x==true) {
			pointsSum=pointsSum+(2*pointsPerObject);
		} else if (combos.combo3x==true) {
			pointsSum=pointsSum+(3*pointsPerObject);
		} else if (combos.combo4x==true) {
			pointsSum=pointsSum+(4*pointsPerObject);
		} else if (combos.combo5x==true) {
			pointsSum=pointsSum+(5*pointsPerObject);
		} else if (combos.combo6x==true) {
			pointsSum=pointsSum+(6*pointsPerObject);
		} else {
			pointsSum=pointsSum+(1*pointsPerObject);
		}
		
		GeneralSettings.pointsSum = pointsSum;
	}

	//Combo full button method
	public void FillCombo()
	{
		// With no hidden objects counted, the multiplier stays unchanged, although the sound and
		// the idle reset still run.
		if (numberOfHiddenObjects > 0) 
		{
			// An empty bar starts the chain at 2x. A bar below full moves up one level and
			// refills, so each find made before ComboByTime drains the bar raises the multiplier,
			// up to 6x, which then stays at 6x. A bar at exactly 1 matches no branch and keeps its
			// level. Example: a find at 0 seconds gives 2x; at 1 second the bar is near 0.67, so
			// the next find gives 3x.
			if (combos.comboFull.fillAmount == 0f) 
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = true;
			} 
			else if (combos.comboFull.fillAmount < 1f && combos.combo2x==true) 
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x=false; combos.combo3x=true;
			} 
			else if (combos.comboFull.fillAmount < 1f && combos.combo3x==true) 
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x=combos.combo3x=false; combos.combo4x=true;
			} 
			else if (combos.comboFull.fillAmount < 1f && combos.combo4x==true) 
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x=combos.combo3x=combos.combo4x=false; combos.combo5x=true;
			} 
			else if (combos.comboFull.fillAmount < 1f && combos.combo5x==true) 
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x=combos.combo3x=combos.combo4x=combos.combo5x=false; combos.combo6x=true;
			}
			else if (combos.comboFull.fillAmount < 1f && combos.combo6x==true) 
			{
				combos.comboFull.fillAmount = 1f;
				combos.combo2x=combos.combo3x=combos.combo4x=combos.combo5x=false; combos.combo6x=true;
			}
		}
		
		SoundManager.Instance.SoundCorrectPlay();

		hints.hintInactivityTime = 10f; //reset inactivity
	}
	
	//Combo by time
	public void ComboByTime()
	{
		// Drains the bar by one third per second of frame time, so a full bar empties in 3
		// seconds. Once it reaches 0, all flags clear and the next FillCombo restarts at 2x. Each
		// branch also clears the flags below the active one. The bar only drains on frames where
		// this method is called.
		if (combos.combo2x==true) {
			combos.comboFull.fillAmount-= ((1f/3f) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo3x==true) {
			combos.combo2x=false;
			combos.comboFull.fillAmount-= ((1f/3f) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else if (combos.combo4x==true) {
			combos.combo2x=combos.combo3x= false;
			combos.comboFull.fillAmount-= ((1f/3f) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}else if (combos.combo5x==true) {
			combos.combo2x=combos.combo3x=combos.combo4x= false;
			combos.comboFull.fillAmount-= ((1f/3f) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}else if (combos.combo6x==true) {
			combos.combo2x=combos.combo3x=combos.combo4x=combos.combo5x= false;
			combos.comboFull.fillAmount-= ((1f/3f) * Time.deltaTime);
			if (combos.comboFull.fillAmount <= 0)
			{
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		} else {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}

	//WRONG ANSWER - Penalty
	public void WrongAnswer()
	{
		// Each wrong click restarts the 2-second window and adds one to the count that
		// PauseGameOnFiveWrongAnswers checks.
		isWrongAnswer = true;
		timerForWrongAnswers = 2f;

		if(timerForWrongAnswers>=0) //every time user cliks, time for wrong answers is resettet, and numberOfAnswers is increased
		{
			numberOfWrongAnswers++;		
		}

		// The marker is placed at the world point under the mouse, at z 20, with this controller's
		// rotation.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Vector3 origin = ray.origin;

		GameObject poolObject = WrongAnswerObjectPooler.instance.GetPooledObject ();

		// When the pool is exhausted, the method returns here, after counting the click but before
		// the sound, the combo reset and the hint reset.
		if(poolObject == null) 
		{
			return;
		}

		poolObject.transform.position = new Vector3(origin.x,origin.y,20);
		poolObject.transform.rotation = transform.rotation;
		poolObject.SetActive(true);

		SoundManager.Instance.SoundWrongPlay ();

		//reset combo
		ResetCombo ();

		//disable hint
		DisableHint ();
	}

	/// <summary>
	/// Only acts when at least one wrong click is counted. It then clears the streak and hides
	/// every active object tagged WrongAnswer.
	/// </summary>
	public void ResetWrongAnswers()
	{
		if(numberOfWrongAnswers>0)
		{
			numberOfWrongAnswers=0;
			timerForWrongAnswers = 0f;
			isWrongAnswer=false;
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");

			if(wrongArray != null)
			{
				for(int i=0; i<wrongArray.Length; i++)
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

	//Pause on 5 wrong answers - penalty
	public void PauseGameOnFiveWrongAnswers()
	{
		// Five clicks inside the rolling 2-second window trigger the penalty. The counters are
		// cleared first, so the next frame does not trigger it again.
		if(numberOfWrongAnswers >= 5)
		{
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			// PauseGame sets the flags, starts the wait and shows the banner. The pause menu it
			// opened is then hidden, so only the penalty menu shows.
			PauseGame();
			if(menus.pauseMenu.activeSelf==true)
			{
				menus.pauseMenu.SetActive(false);
			}

			menuManager.ShowMenu(menus.penaltyPauseMenu);
			// SendMessage calls the penalty script's Start again, so its setup reruns on every
			// penalty and not only when the script first starts.
			scripts.penaltyPauseMenuScript.SendMessage("Start");
		}
	}

	//Reset combo method
	public void ResetCombo()
	{
		combos.combo2x = false;
		combos.combo3x = false;
		combos.combo4x = false;
		combos.combo5x = false;
		combos.combo6x = false;
		combos.comboFull.fillAmount = 0f;
	}
	
	//////////////////////
	/////	Hint	//////
	//////////////////////
	
	public void Hint()
	{
		// While a hint is already showing, a press spends nothing, but the combo is still reset
		// below.
		if (hints.hintOn==false) 
		{
			if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
			{
				// Coins are taken and saved to PlayerPrefs before the target is searched, so they
				// are spent even if no enabled object or pooled marker is found.
				GeneralSettings.coins-=GeneralSettings.coinsForHint;							

				PlayerPrefs.SetInt ("coins", GeneralSettings.coins);
				PlayerPrefs.Save();

				// Plays the lost-coins state from its start; layer -1 lets the animator find the
				// state on any layer.
				hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);

				//Hint the very first object among hiddenObjects
				HintTheObject();
			}
			else
			{
				Debug.LogWarning ("coins<: ");
				//Open menu and offer coins for watching a video
				BuyCoins();
			}
		}

		ResetCombo ();

		SoundManager.Instance.SoundClickPlay();
	}
	
	/// <summary>
	/// Marks the first child of HiddenObjects, in hierarchy order, whose Collider2D is enabled,
	/// which is a target that EnableCollider has made clickable. hintOn is only set and the button
	/// only disabled once such a child and a pooled marker are found; every child must have a
	/// Collider2D for the check to run.
	/// </summary>
	private void HintTheObject()
	{

		GameObject hiddenObjects = GameObject.Find("HiddenObjects");

		if(hiddenObjects!=null)
		{
			int numberOfChildren = hiddenObjects.transform.childCount;
			for(int i=0; i<numberOfChildren; i++)
			{
				if(hiddenObjects.transform.GetChild(i).collider2D.enabled == true)
				{
					GameObject poolObject = HintObjectPooler.instance.GetPooledObject ();

					if(poolObject == null) 
					{
						return;
					}

					hints.hintOn = true;

					poolObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y,20);
					poolObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
					poolObject.SetActive(true);

					//Disable btn hint until dissapear is completed
					if(poolObject.activeInHierarchy == true)
					{
						DisableBtnHint();
					}
					break;
				}
			}
		}
		else
		{
			Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
		}
	}
	
	/// <summary>
	/// Unlike DisableHintAfterSeconds, this enables the hint button without checking coins.
	/// </summary>
	public void DisableHint()
	{
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		if(hintsArray != null)
		{
			for(int i=0; i<hintsArray.Length; i++)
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
	
	private void CheckCoinsForHint()
	{
		//Check enabling of hint button
		if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
		{
			EnableBtnHint();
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
	
	
	/// <summary>
	/// 	SHOW VIDEO FOR COINS MENU
	/// </summary>
	private void BuyCoins()
	{
		// Pauses like PauseGame but without waiting for an animation: the video menu shows, the
		// flags switch at once, the active game is hidden, and the combo and hint are reset. A
		// UnityException thrown by any step is logged, and the remaining steps are skipped.
		try
		{
			menuManager.ShowMenu(menus.videoForCoinsMenu);
			Variables.startGame = false; //both stop game so actively select resume button
			Variables.pauseOn = true;
			// The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
			StopAllCoroutines();

			if(GeneralSettings.currentLevel==7)
			{
				switch (GeneralSettings.gameNumberInLevel[7]) 
				{
				case 1:
					if(games.game1.activeSelf==true)
					{
						games.game1.SetActive(false);
					}
					break;
				case 2:
					if(games.game2.activeSelf==true)
					{
						games.game2.SetActive(false);
					}
					break;
				case 3:
					if(games.game3.activeSelf==true)
					{
						games.game3.SetActive(false);
					}
					break;
				case 4:
					if(games.game4.activeSelf==true)
					{
						games.game4.SetActive(false);
					}
					break;
				case 5:
					if(games.game5.activeSelf==true)
					{
						games.game5.SetActive(false);
					}
					break;
				case 6:
					if(games.game6.activeSelf==true)
					{
						games.game6.SetActive(false);
					}
					break;
				}
			}
			else if(GeneralSettings.currentLevel==8)
			{
				switch (GeneralSettings.gameNumberInLevel[8]) {
				case 1:
					if(games.gameTA.activeSelf==true)
					{
						games.gameTA.SetActive(false);
					}
					break;
				default:
					break;
				}
			}
			

			//Reset combos and hints
			ResetCombo();
			DisableHint();
			
			//Stop main game music and play menu music
			SoundManager.Instance.BackgroundMusicStop();
			SoundManager.Instance.BackgroundMenuMusicPlay();
			
			SoundManager.Instance.SoundClickPlay();
		}
		catch(UnityException ex)
		{
			Debug.LogError("ex.Message: " + ex.Message);
		}
		
	}
	
	/// <summary>
	/// Starts the ad call and then resumes straight away: the flags are restored, the game is
	/// reactivated, the level's timer restarts from playTime or timeInt, and the gameplay menu is
	/// shown. Unlike ResumeGame, it neither stops coroutines first nor waits for menus to close.
	/// </summary>
	public void VideoForCoinsYes()
	{
		//Code from Unity Ads
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();
		
		Variables.startGame = true;
		Variables.pauseOn = false;

		if(GeneralSettings.currentLevel==7)
		{
			switch (GeneralSettings.gameNumberInLevel[7]) 
			{
			case 1:
				if(games.game1.activeSelf==false)
				{
					games.game1.SetActive(true);
				}
				break;
			case 2:
				if(games.game2.activeSelf==false)
				{
					games.game2.SetActive(true);
				}
				break;
			case 3:
				if(games.game3.activeSelf==false)
				{
					games.game3.SetActive(true);
				}
				break;
			case 4:
				if(games.game4.activeSelf==false)
				{
					games.game4.SetActive(true);
				}
				break;
			case 5:
				if(games.game5.activeSelf==false)
				{
					games.game5.SetActive(true);
				}
				break;
			case 6:
				if(games.game6.activeSelf==false)
				{
					games.game6.SetActive(true);
				}
				break;
			}
			//timer
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.currentLevel==8)
		{
			switch (GeneralSettings.gameNumberInLevel[8]) {
			case 1:
				if(games.gameTA.activeSelf==false)
				{
					games.gameTA.SetActive(true);
				}
				break;
			default:
				break;
			}
			//timer
			StartCoroutine(CountdownTimer());
		}

		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();

		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);

	}
	
	/// <summary>
	/// Takes the same resume steps as VideoForCoinsYes, without the ad call.
	/// </summary>
	public void VideoForCoinsNo()
	{
		Variables.startGame = true;
		Variables.pauseOn = false;

		if(GeneralSettings.currentLevel==7)
		{
			switch (GeneralSettings.gameNumberInLevel[7]) 
			{
			case 1:
				if(games.game1.activeSelf==false)
				{
					games.game1.SetActive(true);
				}
				break;
			case 2:
				if(games.game2.activeSelf==false)
				{
					games.game2.SetActive(true);
				}
				break;
			case 3:
				if(games.game3.activeSelf==false)
				{
					games.game3.SetActive(true);
				}
				break;
			case 4:
				if(games.game4.activeSelf==false)
				{
					games.game4.SetActive(true);
				}
				break;
			case 5:
				if(games.game5.activeSelf==false)
				{
					games.game5.SetActive(true);
				}
				break;
			case 6:
				if(games.game6.activeSelf==false)
				{
					games.game6.SetActive(true);
				}
				break;
			}
			//timer
			StartCoroutine(Playtimer());
		}
		else if(GeneralSettings.currentLevel==8)
		{
			
			switch (GeneralSettings.gameNumberInLevel[8]) {
			case 1:
				if(games.gameTA.activeSelf==false)
				{
					games.gameTA.SetActive(true);
				}
				break;
			default:
				break;
			}
			//timer
			StartCoroutine(CountdownTimer());
			
		}

		SoundManager.Instance.BackgroundMenuMusicStop();
		SoundManager.Instance.BackgroundMusicPlay();

		SoundManager.Instance.SoundClickPlay();
		SoundManager.Instance.SoundClickPlay();
		menuManager.ShowMenu(menus.gamePlayMenu);
	}
	
	/// <summary>
	/// /////////// RAYCAST
	/// </summary>
	/// <returns>The name of the object hit at the screen point, or an empty string.</returns>
	/// <param name="v">Screen position.</param>
	public string RaycastFunct2D(Vector3 v)
	{
		// A zero-direction Physics2D.Raycast reports the collider under the point, so only objects
		// with an enabled Collider2D, such as targets made clickable by EnableCollider, can be
		// returned.
		Vector2 pos = Camera.main.ScreenToWorldPoint(v);
		RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
		if (hit.collider != null) 
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
}
