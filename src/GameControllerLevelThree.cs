/*
 * Runs one round of a hidden-object game for level 3 or 4. Awake resets score, hint and menu
 * state, switches on the one game root chosen by GeneralSettings.gameNumberInLevel, and schedules
 * StartGame, which shows the gameplay menu, sets Variables.startGame and starts a count-up clock
 * (level 3) or a countdown (level 4). While Variables.startGame is true, Update drives the hint
 * button's idle nudge, hides a shown hint after 1.5 seconds, and counts wrong answers, pausing
 * into the penalty menu at five. ChangeObjectInList refills one of four on-screen slots from
 * hiddenObjectsDictionary and enables the collider of the next listed object, so that
 * RaycastFunct2D can hit it. Pausing, the penalty menu and the video-for-coins menu clear
 * Variables.startGame, hide the game and stop the timer coroutines; ResumeGame and the two
 * VideoForCoins answers restart them with the same playTime or timeInt, so the clock continues
 * where it stopped.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class GameControllerLevelThree : MonoBehaviour
{
    /// <summary>
    /// Inspector group holding the penalty menu script; PauseGameOnFiveWrongAnswers runs that
    /// script's Start again through SendMessage.
    /// </summary>
    [System.Serializable]
    public class ScriptsL3
    {
        public PenaltyPauseMenu penaltyPauseMenuScript;
    }

    /// <summary>
    /// The four slots that list objects still to find; each text is paired by number with the
    /// holder whose legacy Animation plays the appear or disappear clip in SetAndRemoveText.
    /// </summary>
    [System.Serializable]
    public class ItemsL3
    {
        public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
        public Text item1text, item2text, item3text, item4text;
    }

    [System.Serializable]
    public class CombosL3
    {
        /// <summary>
        /// Bar whose fillAmount, from 0 to 1, is the combo time left; FillCombo sets it to 1,
        /// ComboByTime drains it and ResetCombo empties it.
        /// </summary>
        public Image comboFull;
        /// <summary>
        /// Multiplier flags read by AddScore; FillCombo keeps at most one of them true and steps
        /// from 2x up to 6x, and an empty bar or ResetCombo clears them all.
        /// </summary>
        public bool combo2x, combo3x, combo4x, combo5x, combo6x;
    }

    [System.Serializable]
    public class GamesL3
    {
        /// <summary>
        /// Game roots; Awake turns all seven off and then turns on only the one picked by level and
        /// gameNumberInLevel: game1 to game6 for level 3 entries 1 to 6, gameTA for level 4 entry
        /// 1.
        /// </summary>
        public GameObject game1, game2, game3, game4, game5, game6, gameTA;
    }

    [System.Serializable]
    public class MenusL3
    {
        /// <summary>
        /// Awake registers these five menus with menuManager in disabledObjects and disables each
        /// before StartGame shows the gameplay menu.
        /// </summary>
        public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
    }

    [System.Serializable]
    public class HintL3
    {
        public GameObject buttonHintAnimHolder;
        public Button btnHint;
        /// <summary>
        /// True from a bought hint until DisableHintAfterSeconds or DisableHint clears it; while
        /// true, Hint spends no coins and the idle nudge is held back.
        /// </summary>
        public bool hintOn;
        /// <summary>
        /// hintDisableTime counts down from 1.5 s while a hint marker shows; hintInactivityTime
        /// counts down from 10 s toward the idle nudge on the hint button.
        /// </summary>
        public float hintDisableTime, hintInactivityTime;
        public Animator lostCoinsAnimator;
        /// <summary>
        /// Animator state hashes built in Awake from full state paths; lostCoinsState is replayed
        /// from its start each time a hint is bought.
        /// </summary>
        public int buyCoinsState, lostCoinsState;
    }

    [System.Serializable]
    public class BingoL3
    {
        public int bingoStateHash;
    }

    public ScriptsL3 scripts;
    public ItemsL3 items;
    public CombosL3 combos;
    public GamesL3 games;
    public MenusL3 menus;
    public HintL3 hints;
    public BingoL3 bingos;
    /// <summary>
    /// Receives the five menus in Awake and shows one of them at each state change: gameplay,
    /// pause, penalty or video for coins.
    /// </summary>
    public MenuManager menuManager;

    #region TIMER_VARIABLES
    /// <summary>
    /// Seconds counted up by Playtimer in level 3; minutes and seconds are derived from it and from
    /// timeInt for display only.
    /// </summary>
    int playTime;
    int minutes;
    int seconds;
    public Text timeText;
    #endregion

    #region ITEM_VARIABLES
    GameObject item1;
    GameObject item2;
    GameObject item3;
    GameObject item4;
    Text item1text;
    Text item2text;
    Text item3text;
    Text item4text;
    /// <summary>
    /// Running score of this round, copied to GeneralSettings.pointsSum after each AddScore so
    /// other scripts read the same value.
    /// </summary>
    [HideInInspector]
    public int pointsSum;
    #endregion

    #region  SCORE_AND_HIDDEN_OBJECTS_VARIABLES
    /// <summary>
    /// Zeroed in Awake and not raised here; FillCombo only moves the combo while it is above zero.
    /// </summary>
    [HideInInspector]
    public int numberOfHiddenObjects;
    /// <summary>
    /// Objects still to be listed: the key picks the scene object in EnableCollider and the value
    /// is the text shown in a slot. It is not created here and must be assigned before a slot is
    /// refilled; entries are taken from the front with First and removed once shown.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;
    #endregion

    #region START_GAME
    /// <summary>
    /// Delay in seconds between Awake and StartGame.
    /// </summary>
    [HideInInspector]
    public float startGameTime;
    #endregion

    #region WRONG_ANSWER_VARIABLES
    /// <summary>
    /// Seconds left in the wrong-answer window; each WrongAnswer sets it to 2 and Update clears the
    /// count when it reaches 0. Example: wrong answers at 0, 1.5, 3, 4.5 and 6 s each land inside
    /// the previous window, so the fifth triggers the penalty pause.
    /// </summary>
    [HideInInspector]
    public float timerForWrongAnswers;
    bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;
    #endregion

	/// <summary>
	/// Seconds left on the level 4 countdown; Awake sets it to 30 and CountdownTimer lowers it, and
	/// neither StartGame nor a resume resets it.
	/// </summary>
	public int TimeInt {
		set {
			timeInt = value;
		}
		get {
			return timeInt;
		}
	}
	int timeInt;

	void Awake()
	{

        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

        #region START_GAME
        startGameTime = 1.25f;
        #endregion	

        #region SCORE_VARIABLES
        // Local and shared score are both cleared so a new round never starts from the previous
        // round's points.
        numberOfHiddenObjects = pointsSum = GeneralSettings.pointsSum = 0;
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;
        #endregion

        #region WRONG_ANSWERS_VARIABLES
        numberOfWrongAnswers = 0;
        #endregion

        #region BINGO_VARIABLES
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");
        #endregion

		timeInt = 30;

        #region HINT_VARIABLES
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");
        #endregion

        #region MENUS
        // The same five menus are handed to menuManager and then disabled, so the scene opens with
        // no menu shown until StartGame.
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
        #endregion

        #region GAMES
        // Every root is switched off first so at most one is switched on below; an unknown
        // gameNumberInLevel entry, or a level other than 3 or 4, leaves all of them off.
        games.game1.SetActive(false);
        games.game2.SetActive(false);
        games.game3.SetActive(false);
        games.game4.SetActive(false);
        games.game5.SetActive(false);
        games.game6.SetActive(false);

        games.gameTA.SetActive(false);

        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[3])
            {
                case 1:
                    if (!games.game1.activeSelf) { games.game1.SetActive(true); }
                    break;
                case 2:
                    if (!games.game2.activeSelf) games.game2.SetActive(true);
                    break;
                case 3:
                    if (!games.game3.activeSelf) games.game3.SetActive(true);
                    break;
                case 4:
                    if (!games.game4.activeSelf) games.game4.SetActive(true);
                    break;
                case 5:
                    if (!games.game5.activeSelf) games.game5.SetActive(true);
                    break;
                case 6:
                    if (!games.game6.activeSelf) games.game6.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        else if (GeneralSettings.currentLevel == 4)
        {
            switch (GeneralSettings.gameNumberInLevel[4])
            {
                case 1:
                    if (!games.gameTA.activeSelf) games.gameTA.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        #endregion


        #region START GAME
        // Until StartGame runs, Variables.startGame is not set here, so Update skips its hint and
        // wrong-answer work during this delay.
        Invoke("StartGame", startGameTime);
        #endregion

        #region COINS_AND_HINT
        // Only enables the hint button when coins cover coinsForHint; it is not disabled here when
        // they do not.
        CheckCoinsForHint();
        #endregion


        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        ChangeFontForThai();
	}


    /// <summary>
    /// Parallel arrays: entry i of normalFonts is swapped for entry i of thaiFonts and back.
    /// Indexes 0 to 2 are read, so each array needs at least three entries.
    /// </summary>
    public Font[] normalFonts = null;
    public Font[] thaiFonts = null;

    /// <summary>
    /// Records which set is applied, so each swap runs once per language change and a second call
    /// with the same language does nothing.
    /// </summary>
    public bool usingThaiFont = false;

    /// <summary>
    /// Swaps the font on every Text that Resources.FindObjectsOfTypeAll returns, which includes
    /// inactive ones, choosing the direction from the saved language and usingThaiFont.
    /// </summary>
    public void ChangeFontForThai()
    {

        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {
            usingThaiFont = true;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();

            for (int i = 0; i < texts.Length; i++)
            {
                // A font that is none of the three known ones falls back to entry 0 of the other
                // set.
                if (texts[i].font == normalFonts[0])
                {
                    texts[i].font = thaiFonts[0];
                }
                else
                    if (texts[i].font == normalFonts[1])
                    {
                        texts[i].font = thaiFonts[1];
                    }
                    else
                        if (texts[i].font == normalFonts[2])
                        {
                            texts[i].font = thaiFonts[2];
                        }
                        else
                        {
                            texts[i].font = thaiFonts[0];
                        }

                // Only the switch to Thai reshapes the text through ThaiFontAdjuster; the switch
                // back changes fonts only.
                texts[i].text = ThaiFontAdjuster.Adjust(texts[i].text);
            }

        }

        // Runs when a non-Thai language is saved while Thai fonts are applied.
        if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
        {
            usingThaiFont = false;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();

            for (int i = 0; i < texts.Length; i++)
            {
                if (texts[i].font == thaiFonts[0])
                {
                    texts[i].font = normalFonts[0];
                }
                else
                    if (texts[i].font == thaiFonts[1])
                    {
                        texts[i].font = normalFonts[1];
                    }
                    else
                        if (texts[i].font == thaiFonts[2])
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

    void StartGame()
    {
        HelperClass.AdjustThaiLanguageForAllTextComponents();

        // The gameplay menu appears only now, after the startGameTime delay.
        menuManager.ShowMenu(menus.gamePlayMenu);

        #region PLAY_GAME
        Variables.startGame = true;
        #endregion

        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        // The clock fields restart at zero here, but timeInt keeps its value, so the level 4
        // countdown continues from whatever TimeInt holds.
        playTime = 0;
        seconds = 0;
        minutes = 0;
        #region COUNTUP_TIMER
        // Level 3 counts up from 00:00, level 4 counts down, and any other level gets no clock.
        if (GeneralSettings.currentLevel == 3)
        {
            StartCoroutine(Playtimer());
        }

        #endregion
        #region COUNTDOWN_TIMER
        else if (GeneralSettings.currentLevel == 4)
        {

            // The first level 4 display comes from a literal 30, so it reads 00:30 whatever
            // timeInt holds.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);

            StartCoroutine(CountdownTimer());
        }
        #endregion
    }

    void Update()
    {
        if (Variables.startGame)
        {
            #region HINT_ENABLE_TIMER
            HintBtnInactivity();
            #endregion

            #region DISABLE_HINT
            DisableHintAfterSeconds();
            #endregion

            #region WRONG_ANSWER_DISAPEAR
            // The window only shrinks after a wrong answer has opened it.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }

            // Also runs while no wrong answer is pending, so the count stays 0 until WrongAnswer
            // opens a new window.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }
            #endregion

            #region PENALTY_PAUSE_MENU
            // Checked after the window update, so a count of five survives only when the fifth
            // wrong answer comes within 2 s of the fourth.
            PauseGameOnFiveWrongAnswers();
            #endregion
        }

        #region PAUSE_GAME_BACKSPACE
        // Runs whether or not play is on, so Escape can also resume from the pause menu.
        PauseGameOnBackspace();
        #endregion
    }

    /// <summary>
    /// Escape, which Unity also reports for the Android back button, pauses while playing and
    /// resumes while paused; with neither flag set the key is ignored.
    /// </summary>
    void PauseGameOnBackspace()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        { // Escape button on android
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

    #region COUNTUP_TIMER
    /// <summary>
    /// Ticks once a second while Variables.startGame is true. The flag is checked before each wait,
    /// so a tick can still land after play stops unless the coroutine is stopped. Example: playTime
    /// 125 shows 02:05; minutes wrap at 60, so 3600 shows 00:00.
    /// </summary>
    IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            playTime += 1;
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }
    #endregion

    #region COUNTDOWN_TIMER
    /// <summary>
    /// Ticks once a second while Variables.startGame is true; starting from 30, the first tick
    /// shows 00:29. Once timeInt reaches 0 the loop keeps running, showing 00:00 and playing the
    /// end sound every second until play stops.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);

            if (timeInt > 0)
            {
                // timeInt is read before the decrement, so the clock sound plays on the ticks that
                // go from 5 down to 0.
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt--;

                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}",
                    minutes, seconds);
            }
            else
            {
                // minutes and timeInt are both 0 here, so this shows 00:00.
                timeText.text = string.Format("{0:00}:{1:00}",
                    minutes, timeInt);

                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }

        }
    }
    #endregion

    /// <summary>
    /// Counts hintInactivityTime down only while no hint shows and coins cover one; once it falls
    /// below 0 the button's legacy Animation and a sound play and the count restarts at 10 s. A
    /// shown hint or too few coins hold it at 10 s, and FillCombo also resets it, so the nudge
    /// comes only after about 10 s without a find or a hint.
    /// </summary>
    void HintBtnInactivity()
    {
        if (hints.hintInactivityTime >= 0 && hints.hintOn == false && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.buttonHintAnimHolder.animation.Play();
            SoundManager.Instance.SoundHintInactivity();
            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10f;
        }
    }

    /// <summary>
    /// A bought hint stays visible for 1.5 s of play. Then every active object tagged Hint is
    /// hidden, both hint timers are reset and the button is enabled again only if coins still cover
    /// a hint.
    /// </summary>
    void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                // hintOn is true inside this branch, so this sets it to false.
                hints.hintOn = !hints.hintOn;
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
        AnimatorStateInfo animatorStateInfo;
        // Waits at least one frame, then until the current state on layer 0 of the given Animator
        // has played through once (normalized time 1). Only then are the game hidden and the
        // timers stopped.
        // A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
        do
        {
            yield return null;
            animatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);

        } while (animator.gameObject.activeInHierarchy && animatorStateInfo.normalizedTime < 1.0f);

        #region DISABLE_ALL_GAMES_ON_THE_SCENE
        // Hides only the root that Awake switched on, using the same level and gameNumberInLevel
        // choice.
        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[3])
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
        else if (GeneralSettings.currentLevel == 4)
        {
            switch (GeneralSettings.gameNumberInLevel[4])
            {
                case 1:
                    games.gameTA.SetActive(false);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region STOP_ALL_COROUTINES
        // Stops the clock coroutine so no time passes during the pause; WaitForPauseMenuToClose
        // starts a new clock when play resumes.
        StopAllCoroutines();
        #endregion		

        #region RESET_COMBO_AND_HINT
        // The multiplier and any shown hint are cleared, so they do not carry over into resumed
        // play.
        ResetCombo();
        DisableHint();
        #endregion

        #region SOUND
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        #endregion
    }

    /// <summary>
    /// The flags change at once, so Update stops its play work, while the game stays visible until
    /// WaitForAnimation sees the pause menu's animation finish.
    /// </summary>
    public void PauseGame()
    {
        #region SET_MENU
        menuManager.ShowMenu(menus.pauseMenu);
        #endregion 	

        #region PAUSE_GAME
        Variables.startGame = false;
        Variables.pauseOn = true;
        #endregion

        #region GAMES
        // pauseMenu must carry an Animator, whose current state WaitForAnimation reads each frame.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        #endregion

        #region BANNER
        BannerAndInterstital.Instance.ShowBanner();
        #endregion
    }

    public void ResumeGame()
    {
        #region BANNER
        // Hides the banner that PauseGame showed.
        BannerAndInterstital.Instance.HideBanner();
        #endregion

        #region MENU
        menuManager.ShowMenu(menus.gamePlayMenu);
        #endregion

        #region GAME
        // Ends a pause wait or a clock that is still running, so only the clock started once
        // the menus have closed counts.
        StopAllCoroutines();
        // Play flags and the clock wait in this coroutine until both pause menus are inactive.
        StartCoroutine(WaitForPauseMenuToClose());

        // The game root is shown now, before the menus finish closing, so it is visible while the
        // clock is still waiting to restart.
        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[3])
            {
                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf) { games.game2.SetActive(true); }
                    break;
                case 3:
                    if (!games.game3.activeSelf) { games.game3.SetActive(true); }
                    break;
                case 4:
                    if (!games.game4.activeSelf) { games.game4.SetActive(true); }
                    break;
                case 5:
                    if (!games.game5.activeSelf) { games.game5.SetActive(true); }
                    break;
                case 6:
                    if (!games.game6.activeSelf) { games.game6.SetActive(true); }
                    break;
                default:
                    break;
            }
        }
        else if (GeneralSettings.currentLevel == 4)
        {
            switch (GeneralSettings.gameNumberInLevel[4])
            {
                case 1:
                    if (!games.gameTA.activeSelf) { games.gameTA.SetActive(true); }
                    break;
                default:
                    break;
            }
        }
        else
        {

        }
        #endregion

        #region SOUND
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        #endregion
    }
        
    /// <summary>
    /// Polls once a frame until neither the pause nor the penalty menu is active, then sets the
    /// play flags and starts the clock for the level. playTime and timeInt are kept, so the clock
    /// goes on from its last value.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        #region  TIMER            
        if (GeneralSettings.currentLevel == 3)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 4)
        {
            StartCoroutine(CountdownTimer());
        }
        #endregion
    }

    /// <summary>
    /// Refills the first of the four slots whose text equals value; key is not read. If no slot
    /// matches, nothing changes, neither the dictionary nor any collider; if two slots hold the
    /// same text only the first is refilled.
    /// </summary>
    public void ChangeObjectInList(string key, string value)
    {
        #region ITEM_1
        if (items.item1text.text.Equals(value))
        {
            SetAndRemoveText(items.item1text, items.item1AnimHolder);

        }
        #endregion

        #region ITEM_2
        else
            if (items.item2text.text.Equals(value))
            {
                SetAndRemoveText(items.item2text, items.item2AnimHolder);
            }
        #endregion

        #region ITEM_3
            else
                if (items.item3text.text.Equals(value))
                {
                    SetAndRemoveText(items.item3text, items.item3AnimHolder);
                }
        #endregion

        #region ITEM_4
                else
                    if (items.item4text.text.Equals(value))
                    {
                        SetAndRemoveText(items.item4text, items.item4AnimHolder);
                    }
        #endregion

    }

    /// <summary>
    /// With entries left, the slot shows the value of the first entry and plays ItemsAnimation;
    /// otherwise it is emptied with ItemsDisapearAnimation. EnableCollider then reads the same
    /// first entry, since nothing changes the dictionary in between, so the name shown and the
    /// collider enabled belong to one object.
    /// </summary>
    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        #region TEXT_ADD
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.animation.Play("ItemsAnimation");
        }
        #endregion

        #region TEXT_REMOVE
        else
        {
            itemText.text = string.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }
        #endregion

        EnableCollider();
    }

    /// <summary>
    /// Enables the 2D collider of the scene object mapped to the first key, so RaycastFunct2D can
    /// hit it and HintTheObject can mark it, then removes that entry. An empty dictionary does
    /// nothing; an unknown key enables nothing but is still removed.
    /// </summary>
    public void EnableCollider()
    {
        #region ENABLE_NEW_COLLIDER
        if (hiddenObjectsDictionary.Count > 0)
        {

            // GameObject.Find returns only active objects, so each Object_N named here must be
            // active in the scene when its key comes up.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Handbag":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Pumpkin":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Baby Carriage":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "Bell":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Bat":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Keys":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Hand Fan":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Paddle":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Windmill":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Binoculars":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Skull":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Frog":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Pipe":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Coffee Cup":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Telescope":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Bucket":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Violin":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Harp":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "Globe":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "Propeller":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Crown":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Trophy":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Gramophone":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Clock":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Fruit Basket":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Roses":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Hammer":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Gear":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Axe":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Shield":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Mask":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Number XI":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Treasure Chest":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Lizard":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case "Butterfly":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case "Dagger":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case "Mushroom":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;
                case "Glasses":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;
                case "Telephone":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;
                case "Goblet":
                    GameObject.Find("Object_40").collider2D.enabled = true;
                    break;
                case "Bread":
                    GameObject.Find("Object_41").collider2D.enabled = true;
                    break;
                case "Sword":
                    GameObject.Find("Object_42").collider2D.enabled = true;
                    break;
                default:
                    break;
            }
            #endregion

            #region REMOVE_FROM_DICTIONARY
            // Removal comes after the switch, so each call with entries left consumes exactly one
            // of them.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
            #endregion
        }
    }

    /// <summary>
    /// Multiplies by the first combo flag found from 2x up to 6x, or by 1 when none is set.
    /// Example: with combo4x and 10 points per object the score rises by 40.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x) { pointsSum += (2 * pointsPerObject); }
        else if (combos.combo3x) { pointsSum += (3 * pointsPerObject); }
        else if (combos.combo4x) { pointsSum += (4 * pointsPerObject); }
        else if (combos.combo5x) { pointsSum += (5 * pointsPerObject); }
        else if (combos.combo6x) { pointsSum += (6 * pointsPerObject); }
        else
        {
            pointsSum += (1 * pointsPerObject);
        }

        GeneralSettings.pointsSum = pointsSum;
    }

    /// <summary>
    /// Raises the multiplier one step and refills the bar, but only once the bar has drained below
    /// 1; a bar still at exactly 1 matches no branch and keeps its level. An empty bar always
    /// starts at 2x, and 6x is the top, refilled but not raised. Example: at 2x, a find after the
    /// bar drained to 0.5 moves to 3x with the bar full.
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0)
        {		
            #region ENABLE_NEXT_COMBO
            if (combos.comboFull.fillAmount == 0)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo2x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo4x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo5x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1 && combos.combo6x)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }

            #endregion

        }
        #region SOUND

        // The sound and the idle-nudge reset happen on every call, even when numberOfHiddenObjects
        // is 0.
        SoundManager.Instance.SoundCorrectPlay();
        #endregion		

        #region HINT_INACTIVITY_RESTART
        hints.hintInactivityTime = 10f;
        #endregion
    }

    /// <summary>
    /// Drains the bar by a third per second of Time.deltaTime, so a full bar empties in 3 s when
    /// this runs every frame. Example: at 3x, 1.2 s after a find the bar reads 0.6. At 0 every flag
    /// clears and the next FillCombo starts over at 2x. Each branch also clears the flags below the
    /// active one.
    /// </summary>
    public void ComboByTime()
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
        #region WRONG_PENALTY
        // Each call reopens the two-second window, so the count only resets 2 s after the latest
        // wrong answer.
        isWrongAnswer = true;
        timerForWrongAnswers = 2f;

        if (timerForWrongAnswers >= 0f)
        {
            ++numberOfWrongAnswers;
        }
        #endregion

        #region OBJECT_POOLER_GET
        // The cross marker is placed where the mouse or touch is, at the camera ray's origin with
        // z set to 20 and the controller's own rotation.
        Ray worldRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 position = worldRay.origin;
        GameObject crossSignWrong = WrongAnswerObjectPooler.instance.GetPooledObject();


        // With no pooled marker free the method returns here, so the sound, combo reset and hint
        // reset are skipped; the count has already risen.
        if (crossSignWrong == null)
            return;
        #endregion

        #region OBJECT_POOLER_SET
        crossSignWrong.transform.position = new Vector3(position.x, position.y, 20.0f);
        crossSignWrong.transform.rotation = transform.rotation;
        crossSignWrong.SetActive(true);
        #endregion   

        #region SOUND
        SoundManager.Instance.SoundWrongPlay();

        #endregion # SOUND

        #region RESET_COMBO_AND_HINT
        ResetCombo();
        DisableHint();
        #endregion
    }

    /// <summary>
    /// Clears the count and the window and hides every active marker tagged WrongAnswer; when the
    /// count is already 0 it does nothing, markers included.
    /// </summary>
    public void ResetWrongAnswers()
    {
        if (numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            GameObject[] wrongArray = GameObject.FindGameObjectsWithTag("WrongAnswer");

            if (wrongArray != null)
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
        // The counters are cleared first so this fires once per five wrong answers.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            // PauseGame shows the pause menu and starts WaitForAnimation; switching that menu off
            // right after ends the wait on the next frame, so the game hides and the timers stop
            // without waiting for the pause animation.
            PauseGame();
            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }
            // The penalty menu replaces the pause menu, and its script's Start runs again through
            // SendMessage.
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            scripts.penaltyPauseMenuScript.SendMessage("Start"); 
        }
    }

    /// <summary>
    /// Empties the bar and clears every multiplier; wrong answers, hints, pauses and the video menu
    /// all call it.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    /// <summary>
    /// Buys a hint when none is showing: coins drop by coinsForHint and are saved at once, the
    /// lost-coins animation restarts at time 0, and HintTheObject marks one object. Example: 25
    /// coins at a cost of 10 leaves 15 saved. With too few coins the video-for-coins menu opens
    /// instead.
    /// </summary>
    public void Hint()
    {
        if (!hints.hintOn)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0);
                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");
                BuyCoins();
            }
        }
        // The combo resets and the click plays on every call, even while a hint is already
        // showing.
        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Marks the first child of HiddenObjects, in hierarchy order, whose 2D collider is enabled: a
    /// pooled marker goes to its x and y with z 20 and its rotation, hintOn is set and the button
    /// is disabled. With no enabled collider nothing is marked; with the pool empty it returns
    /// before hintOn is set.
    /// </summary>
    private void HintTheObject()
    {
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null)
        {
            int childCount = hiddenObjects.transform.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled == true)
                {
                    GameObject obj = HintObjectPooler.instance.GetPooledObject();
                    if (obj == null)
                        return;

                    hints.hintOn = true;
                    obj.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x,
                        hiddenObjects.transform.GetChild(i).transform.position.y, 20.0f);
                    obj.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    obj.SetActive(true);

                    if (obj.activeInHierarchy)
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
    /// Unlike DisableHintAfterSeconds, this enables the button again whatever the coin count, and
    /// it resets both hint timers to their starting values.
    /// </summary>
    public void DisableHint()
    {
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
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    /// <summary>
    /// Enables the button only when coins cover a hint; otherwise the button is left as it is.
    /// </summary>
    private void CheckCoinsForHint()
    {
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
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
    /// Opens the video-for-coins menu and stops play at once, without waiting for a menu animation
    /// as PauseGame does; the game is hidden, combo and hint are cleared and menu music starts. A
    /// UnityException thrown along the way is logged, and the steps already run stay in effect.
    /// </summary>
    private void BuyCoins()
    {
        try
        {
            #region MANAGE_MENUS
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            #endregion

            #region PAUSE_GAME
            // Play stops as in PauseGame, and the timer coroutines are stopped at once.
            // VideoForCoinsYes and VideoForCoinsNo start them again.
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines();
            #endregion

            #region GAMES
            if (GeneralSettings.currentLevel == 3)
            {
                switch (GeneralSettings.gameNumberInLevel[3])
                {
                    case 1:
                        if (games.game1.activeSelf)
                        {
                            games.game1.SetActive(false);
                        }
                        break;
                    case 2:
                        if (games.game2.activeSelf) { games.game2.SetActive(false); }
                        break;
                    case 3:
                        if (games.game3.activeSelf) { games.game3.SetActive(false); }
                        break;
                    case 4:
                        if (games.game4.activeSelf) { games.game4.SetActive(false); }
                        break;
                    case 5:
                        if (games.game5.activeSelf) { games.game5.SetActive(false); }
                        break;
                    case 6:
                        if (games.game6.activeSelf) { games.game6.SetActive(false); }
                        break;
                    default:
                        break;
                }
            }
            else if (GeneralSettings.currentLevel == 4)
            {
                switch (GeneralSettings.gameNumberInLevel[4])
                {
                    case 1:
                        if (games.gameTA.activeSelf) { games.gameTA.SetActive(false); }
                        break;
                    default:
                        break;
                }
            }
            else
            {
            }
            #endregion

            #region RESET_COMBO
            ResetCombo();
            #endregion

            #region DISABLE_HINT
            DisableHint();
            #endregion

            #region SOUND
            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();
            SoundManager.Instance.SoundClickPlay();
            #endregion
        }
        catch (UnityException ex)
        {
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    /// <summary>
    /// Starts the ad for coins, then resumes play in the same call: flags set, the game shown
    /// again, the level's clock restarted with its kept playTime or timeInt, and the gameplay menu
    /// shown last.
    /// </summary>
    public void VideoForCoinsYes()
    {
        #region WATCH_VIDEO_AND_BUY_COINS
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        #endregion

        #region PLAY
        Variables.startGame = true;
        Variables.pauseOn = false;
        #endregion

        #region GAMES
        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[3])
            {
                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf) { games.game2.SetActive(true); }
                    break;
                case 3:
                    if (!games.game3.activeSelf) { games.game3.SetActive(true); }
                    break;
                case 4:
                    if (!games.game4.activeSelf) { games.game4.SetActive(true); }
                    break;
                case 5:
                    if (!games.game5.activeSelf) { games.game5.SetActive(true); }
                    break;
                case 6:
                    if (!games.game6.activeSelf) { games.game6.SetActive(true); }
                    break;
                default:
                    break;
            }

            #region  TIMER_RESUME            
            StartCoroutine(Playtimer());
            #endregion

        }
        else if (GeneralSettings.currentLevel == 4)
        {
            switch (GeneralSettings.gameNumberInLevel[4])
            {
                case 1:
                    if (!games.gameTA.activeSelf) { games.gameTA.SetActive(true); }
                    break;
                default:
                    break;
            }

            #region COUNTDOWN_TIMER_RESUME
            StartCoroutine(CountdownTimer());
            #endregion
        }
        else
        {

        }
        #endregion

        #region SOUND
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        #endregion

        #region MENUS
        menuManager.ShowMenu(menus.gamePlayMenu);
        #endregion
    }

    /// <summary>
    /// Resumes play exactly as VideoForCoinsYes does, without starting the ad.
    /// </summary>
    public void VideoForCoinsNo()
    {
        #region PLAY
        Variables.startGame = true;
        Variables.pauseOn = false;
        #endregion

        #region GAMES
        if (GeneralSettings.currentLevel == 3)
        {
            switch (GeneralSettings.gameNumberInLevel[3])
            {
                case 1:
                    if (!games.game1.activeSelf)
                    {
                        games.game1.SetActive(true);
                    }
                    break;
                case 2:
                    if (!games.game2.activeSelf) { games.game2.SetActive(true); }
                    break;
                case 3:
                    if (!games.game3.activeSelf) { games.game3.SetActive(true); }
                    break;
                case 4:
                    if (!games.game4.activeSelf) { games.game4.SetActive(true); }
                    break;
                case 5:
                    if (!games.game5.activeSelf) { games.game5.SetActive(true); }
                    break;
                case 6:
                    if (!games.game6.activeSelf) { games.game6.SetActive(true); }
                    break;
                default:
                    break;
            }

            #region  TIMER_RESUME            
            StartCoroutine(Playtimer());
            #endregion

        }
        else if (GeneralSettings.currentLevel == 4)
        {
            switch (GeneralSettings.gameNumberInLevel[4])
            {
                case 1:
                    if (!games.gameTA.activeSelf) { games.gameTA.SetActive(true); }
                    break;
                default:
                    break;
            }

            #region COUNTDOWN_TIMER_RESUME
            StartCoroutine(CountdownTimer());
            #endregion
        }
        else
        {

        }
        #endregion

        #region SOUND
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        #endregion

        #region MENUS
        menuManager.ShowMenu(menus.gamePlayMenu);
        #endregion
    }

    /// <summary>
    /// Converts a screen position to world space and casts a zero-length 2D ray, which acts as a
    /// point test. Physics2D skips disabled colliders, so only objects whose colliders are enabled
    /// can be returned.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        #region TOUCH
        Vector2 rayPos = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector2.zero);
        #endregion

        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        // An empty string means nothing was hit at that point.
        return string.Empty;
    }
}
