/*
 * Runs one round of a hidden-object game. Awake resets the score, wrong-answer and hint state,
 * hides every menu and all six games, then shows the game numbered in
 * GeneralSettings.gameNumberInLevel[0] and schedules StartGame. While Variables.startGame is true,
 * Update draws the clock, counts down the hint and wrong-answer timers, and pauses after five
 * quick misses; the Playtimer coroutine advances the clock once a second. The pause, penalty and
 * video-for-coins paths clear startGame, stop coroutines and hide the game, and the resume paths
 * undo this and start a new Playtimer. Found objects pass through ChangeObjectInList,
 * SetAndRemoveText and EnableCollider, which consume hiddenObjectsDictionary one entry at a time,
 * while AddScore scales points by the combo level that FillCombo raises.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameControllerLevelOne : MonoBehaviour {
	/// <summary>
	/// Scene references grouped by purpose; Awake writes timing values and animator state hashes
	/// into hints and bingos, so all of these must be assigned before the scene starts.
	/// </summary>
	public Scripts scripts;
	public Items items;
	public Combos combos;
	public Games games;
	public Menus menus;
	public Hint hints;
	public Bingo bingos;
	public MenuManager menuManager;

	/// <summary>
	/// Whole seconds counted by Playtimer since StartGame; minutes and seconds are derived from it
	/// for the label, e.g. 125 gives minutes 2 and seconds 5, shown as "02:05".
	/// </summary>
	private int playTime;
	private int minutes;
	private int seconds;
	public Text timeText;
	private GameObject item1;
	private GameObject item2;
	private GameObject item3;
	private GameObject item4;
	private Text item1text;
	private Text item2text;
	private Text item3text;
	private Text item4text;

	/// <summary>
	/// Running score, copied to GeneralSettings.pointsSum after every AddScore.
	/// </summary>
	[HideInInspector]public int pointsSum;
	/// <summary>
	/// FillCombo only raises the combo while this is above zero.
	/// </summary>
	[HideInInspector]public int numberOfHiddenObjects;
	/// <summary>
	/// Keys are the object names matched in EnableCollider, and values are the texts shown in the
	/// four list slots; the entry returned by First() is treated as the next object to appear.
	/// </summary>
	[HideInInspector]public Dictionary<string, string> hiddenObjectsDictionary;
	[HideInInspector]public float startGameTime;
	/// <summary>
	/// Seconds left in the wrong-answer window. Each miss sets it to 2, and when Update runs it
	/// down to zero the miss count goes back to 0, so five misses trigger the penalty only if each
	/// comes within 2 seconds of the one before.
	/// </summary>
	[HideInInspector]public float timerForWrongAnswers;
	private bool isWrongAnswer;
	[HideInInspector]public int numberOfWrongAnswers;

	/// <summary>
	/// Paired by index 0 to 2: ChangeFontForThai swaps a font for the one at the same index in the
	/// other array, so both arrays need at least three entries.
	/// </summary>
	public Font[] normalFonts;
	public Font[] thaiFonts;
	/// <summary>
	/// Records which font set is applied, so a second call with the same language changes nothing.
	/// </summary>
	public bool usingThaiFont;

	void Awake() {
		PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
		PlayerPrefs.Save ();

		print ("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]); 

		// Delay in seconds passed to Invoke for StartGame below.
		startGameTime = 1.25f;
		pointsSum = numberOfHiddenObjects = 0;
		GeneralSettings.pointsSum = 0;
		// Clears the four list slots so they show nothing until objects are fed into them.
		items.item3text.text = items.item2text.text = items.item1text.text = items.item4text.text = string.Empty;
		numberOfWrongAnswers = 0;
		// State names are hashed once here so the Animator calls elsewhere can use the integer
		// hashes.
		bingos.bingoStateHash = Animator.StringToHash ("Base Layer.Bingo2Animation");
		// A shown hint stays for 1.5 seconds, and the hint button waits 10 idle seconds before it
		// animates; DisableHint and DisableHintAfterSeconds restore these same values.
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;
		hints.lostCoinsState = Animator.StringToHash ("Base Layer.LoseCoins");
		hints.buyCoinsState = Animator.StringToHash ("Base Layer.BuyHints");

		//game manager helper functions
		menuManager.disabledObjects = new GameObject[5];
		// Fills the five slots with the same menus that are hidden one by one below.
		menuManager.disabledObjects[0] = menus.pauseMenu;
		menuManager.disabledObjects[1] = menus.highScoreMenu;
		menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
		menuManager.disabledObjects[3] = menus.gamePlayMenu;
		menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

		menuManager.DisableObject (menus.pauseMenu);
		menuManager.DisableObject (menus.highScoreMenu);
		menuManager.DisableObject (menus.penaltyPauseMenu);
		menuManager.DisableObject (menus.gamePlayMenu);
		menuManager.DisableObject (menus.videoForCoinsMenu);


		//activating game from level's gameNumberInLevel list
		games.game1.SetActive(false);
		games.game2.SetActive(false);
		games.game3.SetActive(false);
		games.game4.SetActive(false);
		games.game5.SetActive(false);
		games.game6.SetActive(false);

		// Only the game numbered in gameNumberInLevel[0] is shown; any value outside 1 to 6 leaves
		// all six games hidden.
		switch (GeneralSettings.gameNumberInLevel[0]) {
		case 1:
			games.game1.SetActive (true);
			break;
		case 2:
			games.game2.SetActive (true);
			break;
		case 3:
			games.game3.SetActive (true);
			break;
		case 4:
			games.game4.SetActive (true);
			break;
		case 5:
			games.game5.SetActive (true);
			break;
		case 6:
			games.game6.SetActive (true);
			break;
		}

		// Invoke looks the method up by its name string, so StartGame must keep that exact name;
		// it runs 1.25 seconds after Awake.
		Invoke ("StartGame", startGameTime);

		// Turns the hint button on only when the player can afford a hint; otherwise its state is
		// left as the scene set it.
		CheckCoinsForHint ();

		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();

		ChangeFontForThai ();
	}



	/// <summary>
	/// Switches every Text between the normal and Thai font sets when the "choosenLanguage"
	/// preference moves to or away from "_th".
	/// </summary>
	public void ChangeFontForThai() {

		if (PlayerPrefs.GetString ("choosenLanguage") == "_th" && !usingThaiFont) {
			usingThaiFont = true;
			// FindObjectsOfTypeAll also returns inactive objects, so texts in hidden menus are
			// switched too.
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();

			for (int i = 0; i < texts.Length; i++) {

				if (texts [i].font == normalFonts [0]) {
					texts [i].font = thaiFonts [0];
				} else if (texts [i].font == normalFonts [1]) {
					texts [i].font = thaiFonts [1];
				} else if (texts [i].font == normalFonts [2]) {
					texts [i].font = thaiFonts [2];
				} else {
					// A font that is not in the normal set falls back to the first Thai font.
					texts [i].font = thaiFonts [0];
				}

				// Text is passed through ThaiFontAdjuster.Adjust only when switching to Thai; the
				// branch that switches back changes fonts only.
				texts [i].text = ThaiFontAdjuster.Adjust (texts [i].text);

			}
		}

		if (PlayerPrefs.GetString ("choosenLanguage") != "_th" && usingThaiFont) {
			usingThaiFont = false;
			Text[] texts = Resources.FindObjectsOfTypeAll<Text> ();

			for (int i = 0; i < texts.Length; i++) {
				if (texts [i].font == thaiFonts [0]) {
					texts [i].font = normalFonts [0];
				} else if (texts [i].font == thaiFonts [1]) {
					texts [i].font = normalFonts [1];
				} else if (texts [i].font == thaiFonts [2]) {
					texts [i].font = normalFonts [2];
				} else {
					texts [i].font = normalFonts [0];
				}
			}
		}
	}




	private void StartGame() {
		HelperClass.AdjustThaiLanguageForAllTextComponents ();
		menuManager.ShowMenu(menus.gamePlayMenu);
		// From here on Update runs the clock, the hint timers and the wrong-answer checks, and
		// Playtimer's loop keeps going.
		Variables.startGame = true;
		// An empty bar with every multiplier off makes the first FillCombo call start the combo at
		// 2x.
		combos.comboFull.fillAmount=0f;
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

		playTime = 0;
		seconds = 0;
		minutes = 0;

		StartCoroutine (Playtimer ());
	}
	
	// Update is called once per frame
	private void Update () {
		if (Variables.startGame) {
			TimeStart ();
			HintBtnInactivity();
			DisableHintAfterSeconds();

			// The window counts down only after a miss.
			if(isWrongAnswer) {
				timerForWrongAnswers -= Time.deltaTime;
			}

			// When no miss is pending, the timer is already 0, so this resets the counter on every
			// frame; only a miss within the last 2 seconds keeps the count alive.
			if(timerForWrongAnswers <= 0f) {
				timerForWrongAnswers = 0f;
				numberOfWrongAnswers = 0;
				isWrongAnswer = false;
			}
			PauseGameOnFiveWrongAnswers();
		}
		// This runs outside the startGame check so Escape can also resume a paused game.
		PauseGameOnBackspace ();
	}

	/// <summary>
	/// Escape pauses a running game or resumes a paused one; when neither flag is set, as before
	/// StartGame, the key does nothing.
	/// </summary>
	private void PauseGameOnBackspace() {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(Variables.startGame ) {
				PauseGame();
			}
			else if(Variables.pauseOn) {
				ResumeGame();
			}
		}
	}

	private void TimeStart() {
		// Pads each part to two digits, e.g. 3 minutes 7 seconds shows "03:07".
		string timerString = string.Format("{0:00}:{1:00}", minutes, seconds);
		timeText.text = timerString;
	}

	/// <summary>
	/// While no hint is showing and a hint is affordable, the 10-second timer counts down; once it
	/// has dropped below zero, the button animation and sound play and the timer restarts, so the
	/// cue repeats about every 10 idle seconds. A shown hint or too few coins hold the timer at 10.
	/// </summary>
	private void HintBtnInactivity() {
		if(hints.hintInactivityTime >=0f && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.hintInactivityTime -= Time.deltaTime;
		}
		else if(!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			hints.buttonHintAnimHolder.animation.Play();
			SoundManager.Instance.SoundHintInactivity();
			hints.hintInactivityTime = 10f;
		}
		else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint) {
			hints.hintInactivityTime = 10f;
		}
	}

	/// <summary>
	/// Removes a shown hint after hintDisableTime seconds. It restores both timers and then checks
	/// the coins again, because HintTheObject turned the button off.
	/// </summary>
	private void DisableHintAfterSeconds(){
		if(hints.hintOn) {
			hints.hintDisableTime -= Time.deltaTime;
			if(hints.hintDisableTime <= 0f) {
				// Inside this branch hintOn is true, so the toggle always sets it to false.
				hints.hintOn = !hints.hintOn;
				GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
				for(int i = 0; i < hintsArray.Length; i++) {
					hintsArray[i].SetActive(false);
				}
				hints.hintInactivityTime = 10f;
				hints.hintDisableTime = 1.5f;
				CheckCoinsForHint();
			}
		}
	}

	/// <summary>
	/// Waits until the first pass of the pause menu animation has finished before hiding the game.
	/// StopAllCoroutines also ends Playtimer, so the clock does not count while paused.
	/// A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
	/// </summary>
	public IEnumerator WaitForAnimation ( Animator animator ) {
		// The do-while yields at least one frame first, giving the Animator a frame to enter the
		// pause menu's state before its normalized time is read.
		do {
			yield return null;
		} while ( animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0 );


		// Hides the current game once the pause menu has finished its animation.
		switch (GeneralSettings.gameNumberInLevel[0]) {
		case 1:
			games.game1.SetActive (false);
			break;
		case 2:
			games.game2.SetActive (false);
			break;
		case 3:
			games.game3.SetActive (false);
			break;
		case 4:
			games.game4.SetActive (false);
			break;
		case 5:
			games.game5.SetActive (false);
			break;
		case 6:
			games.game6.SetActive (false);
			break;
		}


		StopAllCoroutines ();

		ResetCombo ();
		DisableHint ();

		SoundManager.Instance.BackgroundMusicStop ();
		SoundManager.Instance.BackgroundMenuMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();

	}

	/// <summary>
	/// Clearing startGame stops Update's timers and ends Playtimer's loop at its next check;
	/// setting pauseOn lets Escape resume the game.
	/// </summary>
	public void PauseGame() {
		menuManager.ShowMenu (menus.pauseMenu);

		Variables.startGame = false;
		Variables.pauseOn = true;

		StartCoroutine (WaitForAnimation (menus.pauseMenu.GetComponent<Animator> ()));

		BannerAndInterstital.Instance.ShowBanner ();
	}

	public void ResumeGame() {
		BannerAndInterstital.Instance.HideBanner ();

		menuManager.ShowMenu (menus.gamePlayMenu);
		// Ends a pause wait or a clock that is still running, so only the clock started once
		// the menus have closed counts.
		StopAllCoroutines();
		StartCoroutine(WaitForPauseMenuToClose());
		// The game is reactivated here only on level 0; on other levels this method leaves the
		// game objects as they are.
		if (GeneralSettings.currentLevel == 0) {
			switch (GeneralSettings.gameNumberInLevel [0]) {
			case 1:
				if (games.game1.activeSelf == false) {
					games.game1.SetActive (true);
				}
				break;
			case 2:
				if (games.game2.activeSelf == false) {
					games.game2.SetActive (true);
				}
				break;
			case 3:
				if (games.game3.activeSelf == false) {
					games.game3.SetActive (true);
				}
				break;
			case 4:
				if (games.game4.activeSelf == false) {
					games.game4.SetActive (true);
				}
				break;
			case 5:
				if (games.game5.activeSelf == false) {
					games.game5.SetActive (true);
				}
				break;
			case 6:
				if (games.game6.activeSelf == false) {
					games.game6.SetActive (true);
				}
				break;
			}
		}
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
	}

	/// <summary>
	/// Waits until both the pause menu and the penalty menu are inactive, so a penalty menu shown
	/// over the pause keeps play stopped.
	/// </summary>
	private IEnumerator WaitForPauseMenuToClose() {
		do {
			yield return null;
		} while ( menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
		
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		// As in ResumeGame, the clock restarts only on level 0.
		if(GeneralSettings.currentLevel==0) {
			StartCoroutine(Playtimer());
		}
	}
	
	/// <summary>
	/// startGame is checked before each one-second wait. Clearing it therefore ends the loop after
	/// at most one more tick, unless StopAllCoroutines ends it sooner. Minutes wrap at 60, e.g.
	/// 3661 gives "01:01".
	/// </summary>
	public IEnumerator Playtimer() {
		while (Variables.startGame) {
			yield return new WaitForSeconds (1f);
			playTime ++;
			seconds = (playTime % 60);
			minutes = ((playTime / 60) % 60);
		}
	}




	/// <summary>
	/// Refills the first slot whose text equals value. If no slot matches, nothing changes and no
	/// dictionary entry is used.
	/// </summary>
	public void ChangeObjectInList(string key, string value) {
		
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

	/// <summary>
	/// Shows the next entry's text, or empties the slot and plays its disappear animation when none
	/// are left. EnableCollider then uses and removes that same entry, so the text shown and the
	/// collider turned on belong to one object.
	/// </summary>
	private void SetAndRemoveText (Text itemText, GameObject itemAnimationHolder) {
		if (hiddenObjectsDictionary.Count > 0) {
			itemText.text = hiddenObjectsDictionary.First().Value; 
			itemAnimationHolder.animation.Play("ItemsAnimation");
		} else {
			itemText.text = string.Empty;
			itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
		}
		EnableCollider ();
	}


	/// <summary>
	/// Turns on the collider of the scene object mapped to the next key, making it hittable by
	/// RaycastFunct2D and selectable by HintTheObject, then removes that entry. A key not listed is
	/// still removed, and an empty dictionary does nothing. GameObject.Find only finds active
	/// objects.
	/// </summary>
	public void EnableCollider() {
		if (hiddenObjectsDictionary.Count > 0) {
			switch (hiddenObjectsDictionary.First().Key) {

			case "Pirate Flag": GameObject.Find("Object_1").collider2D.enabled = true; break;            
			case "UFO": GameObject.Find("Object_2").collider2D.enabled = true; break;                		
			case "Eagle": GameObject.Find("Object_3").collider2D.enabled = true; break;                		
			case "Bow": GameObject.Find("Object_4").collider2D.enabled = true; break;                		
			case "Monkey": GameObject.Find("Object_5").collider2D.enabled = true; break;                		
			case "Umbrella": GameObject.Find("Object_6").collider2D.enabled = true; break;             		
			case "Record": GameObject.Find("Object_7").collider2D.enabled = true; break;                		
			case "Broom": GameObject.Find("Object_8").collider2D.enabled = true; break;                		
			case "Raccoon": GameObject.Find("Object_9").collider2D.enabled = true; break;                		
			case "Cat": GameObject.Find("Object_10").collider2D.enabled = true; break;                		
			case "Sock": GameObject.Find("Object_11").collider2D.enabled = true; break;                		
			case "Hummingbird": GameObject.Find("Object_12").collider2D.enabled = true; break;      		
			case "Coffee Cup": GameObject.Find("Object_13").collider2D.enabled = true; break;           		
			case "Cigar": GameObject.Find("Object_14").collider2D.enabled = true; break;                		
			case "Rabbit": GameObject.Find("Object_15").collider2D.enabled = true; break;                		
			case "Poison": GameObject.Find("Object_16").collider2D.enabled = true; break;                		
			case "Safe": GameObject.Find("Object_17").collider2D.enabled = true; break;                		
			case "Backpack": GameObject.Find("Object_18").collider2D.enabled = true; break;               		
			case "Spider": GameObject.Find("Object_19").collider2D.enabled = true; break;                		
			case "Radio": GameObject.Find("Object_20").collider2D.enabled = true; break;                		
			case "Totem": GameObject.Find("Object_21").collider2D.enabled = true; break;                		
			case "Toy Soldier": GameObject.Find("Object_22").collider2D.enabled = true; break;        
			case "Mouse Trap": GameObject.Find("Object_23").collider2D.enabled = true; break;         		
			case "Sandwich": GameObject.Find("Object_24").collider2D.enabled = true; break;             		
			case "Buddha": GameObject.Find("Object_25").collider2D.enabled = true; break;                		
			case "Lemon": GameObject.Find("Object_26").collider2D.enabled = true; break;                		
			case "Turtle": GameObject.Find("Object_27").collider2D.enabled = true; break;                		
			case "Bell": GameObject.Find("Object_28").collider2D.enabled = true; break;                		
			case "Handsaw": GameObject.Find("Object_29").collider2D.enabled = true; break;              		
			case "Devil": GameObject.Find("Object_30").collider2D.enabled = true; break;                		
			case "Glasses": GameObject.Find("Object_31").collider2D.enabled = true; break;               		
			case "Hip Flask": GameObject.Find("Object_32").collider2D.enabled = true; break;            	
			case "Roller Skate": GameObject.Find("Object_33").collider2D.enabled = true; break;         		
			case "Security Camera": GameObject.Find("Object_34").collider2D.enabled = true; break;     	
			case "Pizza Slice": GameObject.Find("Object_35").collider2D.enabled = true; break;         		
			case "Calendar": GameObject.Find("Object_36").collider2D.enabled = true; break;            	
			case "Locomotive": GameObject.Find("Object_37").collider2D.enabled = true; break;             		
			case "Skeleton": GameObject.Find("Object_38").collider2D.enabled = true; break;               		
			case "License Plate": GameObject.Find("Object_39").collider2D.enabled = true; break;          		
			case "Money": GameObject.Find("Object_40").collider2D.enabled = true; break;                		
			case "Hand Grenade": GameObject.Find("Object_41").collider2D.enabled = true; break;            	
			case "Hookah": GameObject.Find("Object_42").collider2D.enabled = true; break;
                                            
			}
			// First() returns the same entry as in the switch, because nothing changed the
			// dictionary in between.
			hiddenObjectsDictionary.Remove (hiddenObjectsDictionary.First().Key);
		}
	}

	/// <summary>
	/// The first multiplier flag that is set wins, e.g. with combo3x on, 10 points per object adds
	/// 30; with no flag set it adds the points once.
	/// </summary>
	public void AddScore (int pointsPerObject) {
		if (combos.combo2x) {
			pointsSum += (2 * pointsPerObject);		
		} else if (combos.combo3x) {
			pointsSum += (3 * pointsPerObject);	
		} else if (combos.combo4x) {
			pointsSum += (4 * pointsPerObject);
		} else if (combos.combo5x) {
			pointsSum += (5 * pointsPerObject);	
		} else if (combos.combo6x) {
			pointsSum += (6 * pointsPerObject);	
		} else {
			pointsSum += (1 * pointsPerObject);
		}

		GeneralSettings.pointsSum = pointsSum;
	}

	/// <summary>
	/// Each find raises the multiplier one step, from 2x up to a 6x cap, and refills the bar. This
	/// happens only while the bar is partly drained and a multiplier is on, or when the bar is
	/// empty, which starts 2x. A bar that is still exactly full leaves the level unchanged. The
	/// correct sound plays every time.
	/// </summary>
	public void FillCombo() {
		if (numberOfHiddenObjects > 0) {
			if (combos.comboFull.fillAmount == 0f) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = true;
			}
			else if (combos.comboFull.fillAmount < 1f && combos.combo2x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = false;
				combos.combo3x = true;
			}
			else if (combos.comboFull.fillAmount < 1f && combos.combo3x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = false;
				combos.combo4x = true;
			}
			else if (combos.comboFull.fillAmount < 1f && combos.combo4x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = false;
				combos.combo5x = true;
			}
			else if (combos.comboFull.fillAmount < 1f && combos.combo5x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
			else if (combos.comboFull.fillAmount < 1f && combos.combo6x) {
				combos.comboFull.fillAmount = 1f;
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
				combos.combo6x = true;
			}
		}
		SoundManager.Instance.SoundCorrectPlay();
	}

	/// <summary>
	/// Each call drains the bar by a third of the frame time, so a full bar called every frame
	/// lasts 3 seconds, e.g. a find 2 seconds after the last keeps the combo. When the bar reaches
	/// zero, all multipliers are cleared.
	/// </summary>
	public void ComboByTime() {
		if(combos.combo2x) {
			combos.comboFull.fillAmount -= (1/3f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo3x) {
			combos.combo2x = false;
			combos.comboFull.fillAmount -= (1/3f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo4x) {
			combos.combo2x = combos.combo3x = false;
			combos.comboFull.fillAmount -= (1/3f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo5x) {
			combos.combo2x = combos.combo3x = combos.combo4x = false;
			combos.comboFull.fillAmount -= (1/3f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else if (combos.combo6x) {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
			combos.comboFull.fillAmount -= (1/3f) * Time.deltaTime;
			if(combos.comboFull.fillAmount <= 0f) {
				combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
			}
		}
		else {
			combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
		}
	}

	/// <summary>
	/// Every miss restarts the 2-second window and adds one to the count.
	/// </summary>
	public void WrongAnswer() {
		isWrongAnswer = true;
		timerForWrongAnswers = 2f;
		if (timerForWrongAnswers >= 0f) {
			numberOfWrongAnswers++;
		}
		
		// The origin of the camera ray through the pointer is used as the world position of the
		// click marker.
		Ray cameraRay = Camera.main.ScreenPointToRay (Input.mousePosition);
		Vector3 clickPosition = cameraRay.origin;
		
		GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject();
		
		// When the pool has no marker free, the method returns here, so the sound, combo reset and
		// hint removal are skipped for this miss, although it is still counted.
		if (wrongAnswerObject == null) {
			return;
		}
		
		wrongAnswerObject.transform.position = new Vector3 (clickPosition.x, clickPosition.y, 20f);
		wrongAnswerObject.transform.rotation = this.transform.rotation;
		wrongAnswerObject.SetActive (true);
		SoundManager.Instance.SoundWrongPlay();
		
		ResetCombo ();
		DisableHint ();
	}

	/// <summary>
	/// Acts only after at least one miss. FindGameObjectsWithTag returns active objects only, so
	/// just the markers on screen are hidden.
	/// </summary>
	public void ResetWrongAnswers() {
		if(numberOfWrongAnswers>0) {	
			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			
			GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");
			if (wrongArray != null) {
				for (int i = 0; i < wrongArray.Length; i++) {
					wrongArray [i].SetActive (false);
				}
			} else {
				Debug.LogWarning("wrongArray is null: " + wrongArray);
			}
		}
	}

	/// <summary>
	/// The counters are cleared first so the penalty fires once, not on every frame. PauseGame
	/// opens the pause menu, which is then hidden so the penalty menu shows instead.
	/// </summary>
	public void PauseGameOnFiveWrongAnswers() {
		if (numberOfWrongAnswers >= 5) {

			numberOfWrongAnswers = 0;
			timerForWrongAnswers = 0f;
			isWrongAnswer = false;
			
			PauseGame();
			
			if(menus.pauseMenu.activeSelf) {
				menus.pauseMenu.SetActive (false);
			}

			menuManager.ShowMenu (menus.penaltyPauseMenu);
			// SendMessage calls any method named Start on the components of that script's
			// GameObject, so its start-up logic runs again each time the penalty menu opens.
			scripts.penaltyPauseMenuScript.SendMessage ("Start");
		}
	}

	public void ResetCombo() {
		combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
		combos.comboFull.fillAmount = 0f;
	}

	/// <summary>
	/// When no hint is showing and the player can afford one, the cost is taken and saved before
	/// the hint is placed, e.g. 25 coins with a cost of 10 saves 15; otherwise the video-for-coins
	/// menu opens. The combo resets in every case.
	/// </summary>
	public void Hint() {
		if (!hints.hintOn) {
			if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
				GeneralSettings.coins -= GeneralSettings.coinsForHint;
				PlayerPrefs.SetInt ("coins", GeneralSettings.coins);
				PlayerPrefs.Save ();
				// Layer -1 and time 0 restart the lost-coins animation from its beginning, even if
				// it is already playing.
				hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1 , 0f);
				HintTheObject ();
			} else {
				Debug.LogWarning("coins<: ");
				BuyCoins();
			}
		}

		ResetCombo();
		SoundManager.Instance.SoundClickPlay();
	}

	/// <summary>
	/// Marks the first child of "HiddenObjects" whose collider is on, which is the kind of object
	/// EnableCollider turns on. hintOn is set only when a pooled marker is available, so
	/// DisableHintAfterSeconds runs its timer only in that case.
	/// </summary>
	private void HintTheObject() {
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		if (hiddenObjects != null) {
			int childCount = hiddenObjects.transform.childCount;
			for (int i=0; i < childCount; i++) {
				if (hiddenObjects.transform.GetChild (i).collider2D.enabled) {
					GameObject hintObject = HintObjectPooler.instance.GetPooledObject ();
					
					if (hintObject == null) {
						return;
					}

					hints.hintOn = true;

					hintObject.transform.position = new Vector3 (hiddenObjects.transform.GetChild (i).transform.position.x, hiddenObjects.transform.GetChild (i).transform.position.y, 20f);
					hintObject.transform.rotation = hiddenObjects.transform.GetChild (i).transform.rotation;
					hintObject.SetActive (true);
					if (hintObject.activeInHierarchy) {
						DisableBtnHint();
					}

					break;
				}
			}
		} else {
			Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
		}
	}

	/// <summary>
	/// Restores both hint timers, hides every active hint marker and turns the button back on
	/// without checking coins.
	/// </summary>
	public void DisableHint() {
		hints.hintOn = false;
		hints.hintDisableTime = 1.5f;
		hints.hintInactivityTime = 10f;

		GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
		if (hintsArray != null) {
			for (int i = 0; i < hintsArray.Length; i++) {
				hintsArray [i].SetActive (false);
			}
			EnableBtnHint ();
		} else {
			Debug.LogWarning ("hintsArray is null: " + hintsArray);
		}
	}

	private void CheckCoinsForHint() {
		if (GeneralSettings.coins >= GeneralSettings.coinsForHint) {
			EnableBtnHint(); //btnHint
		}
	}

	private void EnableBtnHint () {
		hints.btnHint.interactable = true;
	}

	private void DisableBtnHint () {
		hints.btnHint.interactable = false;
	}

	/// <summary>
	/// Works like a pause but opens the video-for-coins menu; the try block catches only
	/// UnityException.
	/// </summary>
	private void BuyCoins() {
		try
		{
			menuManager.ShowMenu (menus.videoForCoinsMenu);

			Variables.startGame = false;
			Variables.pauseOn = true;
			// The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
			StopAllCoroutines();

			switch (GeneralSettings.gameNumberInLevel[0]) {
			case 1:
				games.game1.SetActive (false);
				break;
			case 2:
				games.game2.SetActive (false);
				break;
			case 3:
				games.game3.SetActive (false);
				break;
			case 4:
				games.game4.SetActive (false);
				break;
			case 5:
				games.game5.SetActive (false);
				break;
			case 6:
				games.game6.SetActive (false);
				break;
			}

			ResetCombo ();
			DisableHint ();
			
			SoundManager.Instance.BackgroundMusicStop ();
			SoundManager.Instance.BackgroundMenuMusicPlay ();
			SoundManager.Instance.SoundClickPlay ();
		}
		catch (UnityException ex)
		{
			Debug.LogError ("ex.Message: " + ex.Message);
		}
	}

	/// <summary>
	/// Asks for an ad video and then resumes at once, reactivating the game, starting a new clock
	/// and returning to the gameplay menu.
	/// </summary>
	public void VideoForCoinsYes() {
		BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins ();

		Variables.startGame = true;
		Variables.pauseOn = false;

		switch (GeneralSettings.gameNumberInLevel[0]) {
		case 1:
			games.game1.SetActive (true);
			break;
		case 2:
			games.game2.SetActive (true);
			break;
		case 3:
			games.game3.SetActive (true);
			break;
		case 4:
			games.game4.SetActive (true);
			break;
		case 5:
			games.game5.SetActive (true);
			break;
		case 6:
			games.game6.SetActive (true);
			break;
		}

		StartCoroutine (Playtimer ());
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	/// <summary>
	/// Resumes exactly as VideoForCoinsYes does, without asking for the video.
	/// </summary>
	public void VideoForCoinsNo() {
		Variables.startGame = true;
		Variables.pauseOn = false;
		
		switch (GeneralSettings.gameNumberInLevel[0]) {
		case 1:
			games.game1.SetActive (true);
			break;
		case 2:
			games.game2.SetActive (true);
			break;
		case 3:
			games.game3.SetActive (true);
			break;
		case 4:
			games.game4.SetActive (true);
			break;
		case 5:
			games.game5.SetActive (true);
			break;
		case 6:
			games.game6.SetActive (true);
			break;
		}
		
		StartCoroutine (Playtimer ());
		SoundManager.Instance.BackgroundMenuMusicStop ();
		SoundManager.Instance.BackgroundMusicPlay ();
		SoundManager.Instance.SoundClickPlay ();
		SoundManager.Instance.SoundClickPlay ();
		
		menuManager.ShowMenu (menus.gamePlayMenu);
	}

	/// <summary>
	/// Converts a screen position to world space and casts with a zero direction, which hits a
	/// collider at that point. Disabled colliders take no part in 2D physics, so only objects
	/// EnableCollider has turned on can be named; a miss returns an empty string.
	/// </summary>
	public string RaycastFunct2D (Vector3 v) {
	    Vector2 origin = Camera.main.ScreenToWorldPoint (v);
		RaycastHit2D hit = Physics2D.Raycast (origin, Vector2.zero);
		if (hit.collider != null) {
			return hit.transform.name;
		} 
		return string.Empty; 
	}

}
