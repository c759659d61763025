/*
 * Runs one hidden-object level scene. Awake records the current level, clears the score and the
 * item slots, and hides every menu and game root. It then shows the one game root picked by
 * GeneralSettings.world2CurrentLevel (4 or 5) and world2GameNumberInLevel, and schedules
 * StartGame. StartGame sets Variables.startGame, which gates the per-frame hint and wrong-answer
 * logic in Update and keeps a clock coroutine running: Playtimer counts up in level 4 and
 * CountdownTimer counts down in level 5. Pausing, the penalty pause after five quick wrong answers
 * and the video-for-coins menu all clear startGame and stop the coroutines, and the resume paths
 * show the game root again and start a fresh clock. Each found object goes through
 * ChangeObjectInList, which refills its item slot from hiddenObjectsDictionary and enables the
 * next object's collider, while FillCombo and AddScore apply a combo multiplier to the points.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// All state for the level sits on this one component; the nested serializable classes only group
/// the fields shown in the Inspector.
/// </summary>
public class GameControllerLevelEight : MonoBehaviour
{
    [System.Serializable]
    public class ScriptsL8
    {
        /// <summary>
        /// PauseGameOnFiveWrongAnswers sends this script the message "Start" each time the penalty
        /// menu opens, so its Start logic runs again on every penalty and not only once.
        /// </summary>
        public PenaltyPauseMenu penaltyPauseMenuScript;
    }

    [System.Serializable]
    public class ItemsL8
    {
        /// <summary>
        /// Each holder carries a legacy Animation that SetAndRemoveText plays as "ItemsAnimation"
        /// when a slot gets a new name, or as "ItemsDisapearAnimation" when the slot is emptied.
        /// </summary>
        public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
        /// <summary>
        /// ChangeObjectInList compares a found object's value against these four texts, so a slot
        /// must hold exactly the dictionary value for the match to succeed; Awake blanks them all.
        /// </summary>
        public Text item1text, item2text, item3text, item4text;
    }

    [System.Serializable]
    public class CombosL8
    {
        /// <summary>
        /// The fill amount is both the combo bar and the combo clock. FillCombo sets it to 1 and
        /// ComboByTime drains it, and a fill of exactly 0 is what tells FillCombo to start again at
        /// 2x.
        /// </summary>
        public Image comboFull;
        /// <summary>
        /// FillCombo and ComboByTime move these flags one step at a time and clear the lower ones.
        /// AddScore reads them from 2x upward, and when all are false the multiplier is 1.
        /// </summary>
        public bool combo2x, combo3x, combo4x, combo5x, combo6x;
    }

    [System.Serializable]
    public class GamesL8
    {
        /// <summary>
        /// Awake and every resume path activate one of these: game1 to game6 for level 4, chosen by
        /// world2GameNumberInLevel[4], or gameTA for level 5 when world2GameNumberInLevel[5] is 1.
        /// </summary>
        public GameObject game1, game2, game3, game4, game5, game6, gameTA;
    }

    [System.Serializable]
    public class MenusL8
    {
        /// <summary>
        /// Awake registers all five in menuManager.disabledObjects and hides each one before the
        /// game starts.
        /// </summary>
        public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
    }

    [System.Serializable]
    public class HintL8
    {
        public GameObject buttonHintAnimHolder;
        public Button btnHint;
        /// <summary>
        /// True while a hint marker is on screen. DisableHintAfterSeconds turns it off after
        /// hintDisableTime, and while it is true the inactivity reminder is held at its reset
        /// value.
        /// </summary>
        public bool hintOn;
        /// <summary>
        /// Both are countdowns in seconds, reset to 1.5 and 10. hintDisableTime is how long a shown
        /// hint lasts; hintInactivityTime is how long the player can go without a find before the
        /// hint button animates.
        /// </summary>
        public float hintDisableTime, hintInactivityTime;
        public Animator lostCoinsAnimator;
        /// <summary>
        /// State hashes from Animator.StringToHash. Hint passes lostCoinsState to Animator.Play to
        /// replay the coin-loss animation.
        /// </summary>
        public int buyCoinsState, lostCoinsState;
    }

    [System.Serializable]
    public class BingoL8
    {
        public int bingoStateHash;
    }

    public ScriptsL8 scripts;
    public ItemsL8 items;
    public CombosL8 combos;
    public GamesL8 games;
    public MenusL8 menus;
    public HintL8 hints;
    public BingoL8 bingos;
    public MenuManager menuManager;

    /// <summary>
    /// playTime counts elapsed seconds in level 4. minutes and seconds are shared by both clocks
    /// and hold only what is shown in timeText.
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

    [HideInInspector]
    public int pointsSum;
    [HideInInspector]
    public int numberOfHiddenObjects;
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    [HideInInspector]
    public float startGameTime;
    [HideInInspector]
    public float timerForWrongAnswers;
    private bool isWrongAnswer;
    [HideInInspector]
    public int numberOfWrongAnswers;

    /// <summary>
    /// Seconds left on the level 5 countdown, starting at 30. CountdownTimer lowers it, and TimeInt
    /// lets other code read or set it.
    /// </summary>
    private int timeInt;
    public int TimeInt
    {
        get { return timeInt; }
        set { timeInt = value; }
    }

    /// <summary>
    /// normalFonts and thaiFonts are parallel arrays used at indexes 0 to 2. usingThaiFont records
    /// which set is applied, so ChangeFontForThai swaps only when the saved language and the
    /// current set disagree.
    /// </summary>
    public Font[] normalFonts;
    public Font[] thaiFonts;
    public bool usingThaiFont;

    void Awake()
    {
        //spremanje currentLevela u PlayerPrefs
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();

        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);
        startGameTime = 1.25f;

        // The chained assignment sets the hidden-object count, the local score and the shared
        // world score all to zero.
        numberOfHiddenObjects = pointsSum = GeneralSettings.world2PointsSum = 0;

        //itemi
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

        timerForWrongAnswers = 0f;
        numberOfWrongAnswers = 0;

        //bingo
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // Length of the level 5 countdown in seconds; CountdownTimer starts from it and StartGame
        // shows it as 00:30.
        timeInt = 30;

        //hints
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;

        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //menu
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

        //odabir levela i game-a u unutar levela
        games.game1.SetActive(false);
        games.game2.SetActive(false);
        games.game3.SetActive(false);
        games.game4.SetActive(false);
        games.game5.SetActive(false);
        games.game6.SetActive(false);
        games.gameTA.SetActive(false);
        if (GeneralSettings.world2CurrentLevel == 4)
        {
            switch (GeneralSettings.world2GameNumberInLevel[4])
            {
                case 1:
                    {
                        if (!games.game1.activeSelf)
                        {
                            games.game1.SetActive(true);
                        }
                        break;
                    }
                case 2:
                    {
                        if (!games.game2.activeSelf)
                        {
                            games.game2.SetActive(true);
                        }
                        break;
                    }
                case 3:
                    {
                        if (!games.game3.activeSelf)
                        {
                            games.game3.SetActive(true);
                        }
                        break;
                    }
                case 4:
                    {
                        if (!games.game4.activeSelf)
                        {
                            games.game4.SetActive(true);
                        }
                        break;
                    }
                case 5:
                    {
                        if (!games.game5.activeSelf)
                        {
                            games.game5.SetActive(true);
                        }
                        break;
                    }
                case 6:
                    {
                        if (!games.game6.activeSelf)
                        {
                            games.game6.SetActive(true);
                        }
                        break;
                    }
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            switch (GeneralSettings.world2GameNumberInLevel[5])
            {
                case 1:
                    {
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        // Invoke finds StartGame by name after startGameTime (1.25 s), so renaming that method
        // makes this call find nothing.
        Invoke("StartGame", startGameTime);

        // This call only turns the hint button on when coins suffice; it never turns it off.
        CheckCoinsForHint();

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        ChangeFontForThai();
    }

    /// <summary>
    /// Resources.FindObjectsOfTypeAll returns every loaded Text, including ones on inactive
    /// objects, so hidden menus are converted too. The usingThaiFont guard makes a repeat call with
    /// the same language a no-op, which keeps ThaiFontAdjuster.Adjust from being applied twice to
    /// the same text.
    /// </summary>
    public void ChangeFontForThai()
    {
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {
            usingThaiFont = true;
            Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < textComponents.Length; i++)
            {
                // Fonts are mapped index by index from one array to the other. Any font not among
                // the three listed gets index 0, so after one switch every Text uses a font from
                // the new set.
                if (textComponents[i].font == normalFonts[0])
                {
                    textComponents[i].font = thaiFonts[0];
                }
                else if (textComponents[i].font == normalFonts[1])
                {
                    textComponents[i].font = thaiFonts[1];
                }
                else if (textComponents[i].font == normalFonts[2])
                {
                    textComponents[i].font = thaiFonts[2];
                }
                else
                {
                    textComponents[i].font = thaiFonts[0];
                }
                // Text is passed through ThaiFontAdjuster only when switching to Thai; the reverse
                // block below swaps fonts and leaves the text as it is.
                textComponents[i].text = ThaiFontAdjuster.Adjust(textComponents[i].text);
            }
        }

        if (PlayerPrefs.GetString("choosenLanguage") != "_th" && usingThaiFont)
        {
            usingThaiFont = false;
            Text[] textComponents = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < textComponents.Length; i++)
            {
                if (textComponents[i].font == thaiFonts[0])
                {
                    textComponents[i].font = normalFonts[0];
                }
                else if (textComponents[i].font == thaiFonts[1])
                {
                    textComponents[i].font = normalFonts[1];
                }
                else if (textComponents[i].font == thaiFonts[2])
                {
                    textComponents[i].font = normalFonts[2];
                }
                else
                {
                    textComponents[i].font = normalFonts[0];
                }
            }
        }
    }

    /// <summary>
    /// Runs once, from the Invoke in Awake. Setting Variables.startGame here is what starts the
    /// hint and wrong-answer logic in Update and keeps the clock loops running.
    /// </summary>
    void StartGame()
    {
        HelperClass.AdjustThaiLanguageForAllTextComponents();
        menuManager.ShowMenu(menus.gamePlayMenu);
        Variables.startGame = true;

        combos.comboFull.fillAmount = 0f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        // The clock is chosen by level, so a level other than 4 or 5 gets no clock at all.
        playTime = 0;
        seconds = 0;
        minutes = 0;
        if (GeneralSettings.world2CurrentLevel == 4)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            // Shows 00:30 at once, because CountdownTimer changes the text only after its first
            // one-second wait.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    /// <summary>
    /// Hint timers and the wrong-answer window move only while startGame is true. The Escape check
    /// sits outside that test so that it can still resume the game from a pause.
    /// </summary>
    void Update()
    {
        if (Variables.startGame)
        {
            HintBtnInactivity();

            DisableHintAfterSeconds();

            // The window drains only after a wrong answer has opened it.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }
            // When the window has run out, or was never opened, this runs every frame and keeps
            // the count at zero, so misses spaced more than 2 seconds apart never add up.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0f;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            // Checked after the window decays, so a count whose window has just expired is cleared
            // before the five-miss test.
            PauseGameOnFiveWrongAnswers();
        }
        PauseGameOnBackspace();
    }

    /// <summary>
    /// Unity reports the Android back button as KeyCode.Escape. Escape pauses a running game and
    /// resumes a paused one; during the start delay, when neither flag is set yet, it does nothing.
    /// </summary>
    void PauseGameOnBackspace()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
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

    /// <summary>
    /// Each pass waits one second and then counts it. Because the increment follows the wait, the
    /// loop checks startGame only before waiting. Example: playTime 125 gives 125 % 60 = 5 and 125
    /// / 60 = 2, shown as "02:05"; minutes wrap back to 0 after 59.
    /// </summary>
    private IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            playTime++;
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// The clock sound plays on the ticks where timeInt is 5 down to 1, before the decrement.
    /// Example: at 5 it plays, drops to 4 and shows "00:04".
    /// </summary>
    private IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            if (timeInt > 0)
            {
                if (timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt--;
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Once the countdown is at zero, every later second writes "00:00" and calls
                // ClockPlayStop and ClockEndPlay again for as long as startGame stays true.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    /// <summary>
    /// Called every frame. While no hint is shown and coins cover a hint, the 10-second countdown
    /// runs; on the first frame it is below zero, the button animation and sound play and the
    /// countdown restarts. Otherwise it is held at 10. FillCombo also resets it on each find, so
    /// the reminder comes only after 10 seconds without a find.
    /// </summary>
    void HintBtnInactivity()
    {
        if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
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
    /// A shown hint lasts 1.5 seconds. Then every active object tagged "Hint" is hidden, both
    /// timers go back to their start values, and the button is turned on again if coins still cover
    /// a hint.
    /// </summary>
    void DisableHintAfterSeconds()
    {
        if (hints.hintOn)
        {
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                hints.hintOn = !hints.hintOn;
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }

                hints.hintInactivityTime = 10f;
                hints.hintDisableTime = 1.5f;
                CheckCoinsForHint();
            }
        }
    }

    /// <summary>
    /// Started by PauseGame. After the pause menu's first animator layer reaches the end of its
    /// state (normalizedTime 1), this hides the current game root, stops the clock, resets the
    /// combo and the hint, and switches to menu music.
    /// </summary>
    public IEnumerator WaitForAnimation(Animator animator)
    {
        // A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
        do
        {
            yield return null;
        } while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f);

        if (GeneralSettings.world2CurrentLevel == 4)
        {
            switch (GeneralSettings.world2GameNumberInLevel[4])
            {
                case 1:
                    {
                        games.game1.SetActive(false);
                        break;
                    }
                case 2:
                    {
                        games.game2.SetActive(false);
                        break;
                    }
                case 3:
                    {
                        games.game3.SetActive(false);
                        break;
                    }
                case 4:
                    {
                        games.game4.SetActive(false);
                        break;
                    }
                case 5:
                    {
                        games.game5.SetActive(false);
                        break;
                    }
                case 6:
                    {
                        games.game6.SetActive(false);
                        break;
                    }
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            switch (GeneralSettings.world2GameNumberInLevel[5])
            {
                case 1:
                    {
                        games.gameTA.SetActive(false);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        // This stops the clock coroutine so time does not advance while paused. It also stops this
        // coroutine, but the remaining lines still run because no yield follows.
        StopAllCoroutines();

        ResetCombo();
        DisableHint();

        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Clearing startGame stops the Update logic and makes the clock loops exit. pauseOn lets
    /// Escape call ResumeGame.
    /// </summary>
    public void PauseGame()
    {
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        BannerAndInterstital.Instance.ShowBanner();
    }

    /// <summary>
    /// The game root and the game music come back at once, but startGame is set only after
    /// WaitForPauseMenuToClose sees both pause menus closed.
    /// </summary>
    public void ResumeGame()
    {
        BannerAndInterstital.Instance.HideBanner();
        menuManager.ShowMenu(menus.gamePlayMenu);
        // Ends a pause wait or a clock that is still running, so only the clock started once
        // the menus have closed counts.
        StopAllCoroutines();
        // Started after StopAllCoroutines, because starting it first would let that same call end
        // it.
        StartCoroutine(WaitForPauseMenuToClose());

        if (GeneralSettings.world2CurrentLevel == 4)
        {
            switch (GeneralSettings.world2GameNumberInLevel[4])
            {
                case 1:
                    {
                        if (!games.game1.activeSelf)
                        {
                            games.game1.SetActive(true);
                        }
                        break;
                    }
                case 2:
                    {
                        if (!games.game2.activeSelf)
                        {
                            games.game2.SetActive(true);
                        }
                        break;
                    }
                case 3:
                    {
                        if (!games.game3.activeSelf)
                        {
                            games.game3.SetActive(true);
                        }
                        break;
                    }
                case 4:
                    {
                        if (!games.game4.activeSelf)
                        {
                            games.game4.SetActive(true);
                        }
                        break;
                    }
                case 5:
                    {
                        if (!games.game5.activeSelf)
                        {
                            games.game5.SetActive(true);
                        }
                        break;
                    }
                case 6:
                    {
                        if (!games.game6.activeSelf)
                        {
                            games.game6.SetActive(true);
                        }
                        break;
                    }
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            switch (GeneralSettings.world2GameNumberInLevel[5])
            {
                case 1:
                    {
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// The do-while waits at least one frame and then polls every frame until neither the pause
    /// menu nor the penalty menu is active. The new clock continues from the kept playTime or
    /// timeInt: a level 5 pause with 12 seconds left resumes at 12.
    /// </summary>
    private IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        } while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);

        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 4)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            StartCoroutine(CountdownTimer());
        }
    }

    /// <summary>
    /// Only the first slot whose text equals value is refilled, even if two slots show the same
    /// text. If no slot matches, nothing changes and the dictionary keeps its entries.
    /// </summary>
    public void ChangeObjectInList(string key, string value)
    {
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

    /// <summary>
    /// Shows the next dictionary value in the freed slot, or empties the slot when nothing is left.
    /// The value is read before EnableCollider removes that same entry, so this order matters.
    /// Example: with Owl first, the slot shows Owl's value, Object_4's collider is enabled and Owl
    /// is removed.
    /// </summary>
    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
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

        EnableCollider();
    }

    /// <summary>
    /// Maps each dictionary key to a scene object named "Object_1" to "Object_42" and enables its
    /// 2D collider, which lets RaycastFunct2D and HintTheObject see that object. GameObject.Find
    /// returns only active objects. A key not listed enables nothing but is still removed, so every
    /// call with entries left uses up exactly one.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Dreamcatcher":
                    {
                        GameObject.Find("Object_1").collider2D.enabled = true;
                        break;
                    }
                case "Mask":
                    {
                        GameObject.Find("Object_2").collider2D.enabled = true;
                        break;
                    }
                case "Telephone":
                    {
                        GameObject.Find("Object_3").collider2D.enabled = true;
                        break;
                    }
                case "Owl":
                    {
                        GameObject.Find("Object_4").collider2D.enabled = true;
                        break;
                    }
                case "Pipe":
                    {
                        GameObject.Find("Object_5").collider2D.enabled = true;
                        break;
                    }
                case "Bee":
                    {
                        GameObject.Find("Object_6").collider2D.enabled = true;
                        break;
                    }
                case "Bullets":
                    {
                        GameObject.Find("Object_7").collider2D.enabled = true;
                        break;
                    }
                case "Music Notes":
                    {
                        GameObject.Find("Object_8").collider2D.enabled = true;
                        break;
                    }
                case "Butterfly":
                    {
                        GameObject.Find("Object_9").collider2D.enabled = true;
                        break;
                    }
                case "Clock":
                    {
                        GameObject.Find("Object_10").collider2D.enabled = true;
                        break;
                    }
                case "Pigeon":
                    {
                        GameObject.Find("Object_11").collider2D.enabled = true;
                        break;
                    }
                case "Bow":
                    {
                        GameObject.Find("Object_12").collider2D.enabled = true;
                        break;
                    }
                case "Angel":
                    {
                        GameObject.Find("Object_13").collider2D.enabled = true;
                        break;
                    }
                case "Saddle":
                    {
                        GameObject.Find("Object_14").collider2D.enabled = true;
                        break;
                    }
                case "Pen":
                    {
                        GameObject.Find("Object_15").collider2D.enabled = true;
                        break;
                    }
                case "Wreath":
                    {
                        GameObject.Find("Object_16").collider2D.enabled = true;
                        break;
                    }
                case "Ship":
                    {
                        GameObject.Find("Object_17").collider2D.enabled = true;
                        break;
                    }
                case "Radio":
                    {
                        GameObject.Find("Object_18").collider2D.enabled = true;
                        break;
                    }
                case "Cherries":
                    {
                        GameObject.Find("Object_19").collider2D.enabled = true;
                        break;
                    }
                case "White Rose":
                    {
                        GameObject.Find("Object_20").collider2D.enabled = true;
                        break;
                    }
                case "Seashell":
                    {
                        GameObject.Find("Object_21").collider2D.enabled = true;
                        break;
                    }
                case "Gramophone":
                    {
                        GameObject.Find("Object_22").collider2D.enabled = true;
                        break;
                    }
                case "Cigar":
                    {
                        GameObject.Find("Object_23").collider2D.enabled = true;
                        break;
                    }
                case "Teddy Bears":
                    {
                        GameObject.Find("Object_24").collider2D.enabled = true;
                        break;
                    }
                case "Knight Armor":
                    {
                        GameObject.Find("Object_25").collider2D.enabled = true;
                        break;
                    }
                case "Hookah":
                    {
                        GameObject.Find("Object_26").collider2D.enabled = true;
                        break;
                    }
                case "Hat":
                    {
                        GameObject.Find("Object_27").collider2D.enabled = true;
                        break;
                    }
                case "Cat":
                    {
                        GameObject.Find("Object_28").collider2D.enabled = true;
                        break;
                    }
                case "Treasure Chest":
                    {
                        GameObject.Find("Object_29").collider2D.enabled = true;
                        break;
                    }
                case "Heart Box":
                    {
                        GameObject.Find("Object_30").collider2D.enabled = true;
                        break;
                    }
                case "Chess Piece":
                    {
                        GameObject.Find("Object_31").collider2D.enabled = true;
                        break;
                    }
                case "Thread":
                    {
                        GameObject.Find("Object_32").collider2D.enabled = true;
                        break;
                    }
                case "Duck":
                    {
                        GameObject.Find("Object_33").collider2D.enabled = true;
                        break;
                    }
                case "Parrot":
                    {
                        GameObject.Find("Object_34").collider2D.enabled = true;
                        break;
                    }
                case "Bottle":
                    {
                        GameObject.Find("Object_35").collider2D.enabled = true;
                        break;
                    }
                case "Rat":
                    {
                        GameObject.Find("Object_36").collider2D.enabled = true;
                        break;
                    }
                case "Pitcher":
                    {
                        GameObject.Find("Object_37").collider2D.enabled = true;
                        break;
                    }
                case "Knife":
                    {
                        GameObject.Find("Object_38").collider2D.enabled = true;
                        break;
                    }
                case "Shoes":
                    {
                        GameObject.Find("Object_39").collider2D.enabled = true;
                        break;
                    }
                case "Bird Cage":
                    {
                        GameObject.Find("Object_40").collider2D.enabled = true;
                        break;
                    }
                case "Bricks":
                    {
                        GameObject.Find("Object_41").collider2D.enabled = true;
                        break;
                    }
                case "Roses":
                    {
                        GameObject.Find("Object_42").collider2D.enabled = true;
                        break;
                    }
            }
            // First() is called again here and returns the same entry as the switch above, since
            // nothing changed the dictionary in between.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    /// <summary>
    /// The multiplier comes from the first flag set, checked from 2x to 6x, and is 1 when none is
    /// set. Example: combo4x with 10 points per object adds 40.
    /// </summary>
    public void AddScore(int pointsPerObject)
    {
        if (combos.combo2x)
        {
            pointsSum = pointsSum + 2 * pointsPerObject;
        }
        else if (combos.combo3x)
        {
            pointsSum = pointsSum + 3 * pointsPerObject;
        }
        else if (combos.combo4x)
        {
            pointsSum = pointsSum + 4 * pointsPerObject;
        }
        else if (combos.combo5x)
        {
            pointsSum = pointsSum + 5 * pointsPerObject;
        }
        else if (combos.combo6x)
        {
            pointsSum = pointsSum + 6 * pointsPerObject;
        }
        else
        {
            pointsSum = pointsSum + 1 * pointsPerObject;
        }
        GeneralSettings.world2PointsSum = pointsSum;
    }

    /// <summary>
    /// Called on a correct find. A bar at exactly 0 starts the combo at 2x. A bar that has drained
    /// partway moves one level up, from 2x through to 6x, where it stays, and refills to 1. A bar
    /// still at exactly 1 matches no branch and leaves the combo unchanged. Example: a find sets 2x
    /// at fill 1; after 1.2 seconds of ComboByTime the fill is 0.6, and the next find gives 3x.
    /// </summary>
    public void FillCombo()
    {
        if (numberOfHiddenObjects > 0)
        {
            if (combos.comboFull.fillAmount == 0)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo2x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo3x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo4x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo5x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo6x)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }
        SoundManager.Instance.SoundCorrectPlay();

        // Each find restarts the 10-second wait before the hint button reminder.
        hints.hintInactivityTime = 10f;
    }

    /// <summary>
    /// Drains the bar by 1/3 per second, so a full bar empties in 3 seconds; the rate holds only if
    /// this is called once per frame. Image.fillAmount is kept between 0 and 1, so the bar stops at
    /// 0, every flag is cleared, and the next FillCombo starts again at 2x.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x)
        {
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= 1 / 3f * Time.deltaTime;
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
        #region *** Penalty ***
        isWrongAnswer = true;
        // Each miss restarts the 2-second window and adds one to the count that
        // PauseGameOnFiveWrongAnswers checks.
        timerForWrongAnswers = 2f;
        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers = numberOfWrongAnswers + 1;
        }
        #endregion

        // The ray's origin is the world point under the pointer on the camera's near plane; only
        // its x and y are used for the marker.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 touchPos = ray.origin;
        GameObject wrong = WrongAnswerObjectPooler.instance.GetPooledObject();

        // If the pool has no free object, the method returns here after the miss has been counted
        // but before the sound, combo reset and hint reset.
        if (wrong == null)
        {
            return;
        }

        wrong.transform.position = new Vector3(touchPos.x, touchPos.y, 20f);
        wrong.transform.rotation = transform.rotation;

        wrong.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();
        ResetCombo();
        DisableHint();
    }

    /// <summary>
    /// Runs only when misses have been counted. It closes the window and hides every active object
    /// tagged "WrongAnswer".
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

    /// <summary>
    /// Checked every frame from Update. PauseGame opens the pause menu and starts its animation
    /// wait; that menu is then hidden so only the penalty menu shows, and the wait ends as soon as
    /// the pause menu is inactive. The count is cleared first, so the penalty fires once per five
    /// misses.
    /// </summary>
    public void PauseGameOnFiveWrongAnswers()
    {
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;
            PauseGame();
            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    /// <summary>
    /// Clears every flag and empties the bar, so the next FillCombo starts again at 2x.
    /// </summary>
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
    }


    /// <summary>
    /// With no hint showing and enough coins, the cost is subtracted and saved at once. Example: 50
    /// coins with coinsForHint 20 saves 30. Otherwise the video-for-coins menu opens. The combo is
    /// reset on every press, even when a hint is already showing.
    /// </summary>
    public void Hint()
    {
        if (!hints.hintOn)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins = GeneralSettings.coins - GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();
                // Layer -1 with normalizedTime 0 replays the coin-loss state from its start, even
                // if it is already playing.
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);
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

    /// <summary>
    /// Picks the first child of "HiddenObjects", in hierarchy order, whose 2D collider is enabled,
    /// that is, an object EnableCollider has turned on. It puts a pooled hint marker at that
    /// child's x and y with z 20, sets hintOn and locks the button. Coins are already paid before
    /// this runs, so with no enabled child or an empty pool no hint appears.
    /// </summary>
    void HintTheObject()
    {
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");
        if (hiddenObjects != null)
        {
            int numberOfObjects = hiddenObjects.transform.childCount;
            for (int i = 0; i < numberOfObjects; i++)
            {
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled == true)
                {
                    GameObject hint = HintObjectPooler.instance.GetPooledObject();

                    if (hint == null)
                    {
                        return;
                    }

                    hints.hintOn = true;
                    hint.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20f);
                    hint.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    hint.SetActive(true);

                    if (hint.activeInHierarchy)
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
    /// Also used by WrongAnswer, BuyCoins and the pause wait. It resets both hint timers, hides the
    /// active "Hint" objects and turns the button on without checking coins.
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

    void CheckCoinsForHint()
    {
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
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

    /// <summary>
    /// Opens the video-for-coins menu and pauses in the same way as a normal pause, but at once
    /// rather than after a menu animation. Any UnityException raised during these steps is logged
    /// instead of thrown.
    /// </summary>
    void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            Variables.pauseOn = true;
            // The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
            StopAllCoroutines();

            if (GeneralSettings.world2CurrentLevel == 4)
            {
                switch (GeneralSettings.world2GameNumberInLevel[4])
                {
                    case 1:
                        {
                            if (games.game1.activeSelf)
                            {
                                games.game1.SetActive(false);
                            }
                            break;
                        }
                    case 2:
                        {
                            if (games.game2.activeSelf)
                            {
                                games.game2.SetActive(false);
                            }
                            break;
                        }
                    case 3:
                        {
                            if (games.game3.activeSelf)
                            {
                                games.game3.SetActive(false);
                            }
                            break;
                        }
                    case 4:
                        {
                            if (games.game4.activeSelf)
                            {
                                games.game4.SetActive(false);
                            }
                            break;
                        }
                    case 5:
                        {
                            if (games.game5.activeSelf)
                            {
                                games.game5.SetActive(false);
                            }
                            break;
                        }
                    case 6:
                        {
                            if (games.game6.activeSelf)
                            {
                                games.game6.SetActive(false);
                            }
                            break;
                        }
                }
            }
            else if (GeneralSettings.world2CurrentLevel == 5)
            {
                switch (GeneralSettings.world2GameNumberInLevel[5])
                {
                    case 1:
                        {
                            if (games.gameTA.activeSelf)
                            {
                                games.gameTA.SetActive(false);
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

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

    

    /// <summary>
    /// Starts the rewarded video through BannerAndInterstital and resumes play at once. Unlike
    /// ResumeGame, it sets startGame immediately, then shows the game root and starts a new clock
    /// that continues from the kept playTime or timeInt.
    /// </summary>
    public void VideoForCoinsYes()
    {
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 4)
        {
            switch (GeneralSettings.world2GameNumberInLevel[4])
            {
                case 1:
                    {
                        if (!games.game1.activeSelf)
                        {
                            games.game1.SetActive(true);
                        }
                        break;
                    }
                case 2:
                    {
                        if (!games.game2.activeSelf)
                        {
                            games.game2.SetActive(true);
                        }
                        break;
                    }
                case 3:
                    {
                        if (!games.game3.activeSelf)
                        {
                            games.game3.SetActive(true);
                        }
                        break;
                    }
                case 4:
                    {
                        if (!games.game4.activeSelf)
                        {
                            games.game4.SetActive(true);
                        }
                        break;
                    }
                case 5:
                    {
                        if (!games.game5.activeSelf)
                        {
                            games.game5.SetActive(true);
                        }
                        break;
                    }
                case 6:
                    {
                        if (!games.game6.activeSelf)
                        {
                            games.game6.SetActive(true);
                        }
                        break;
                    }
            }

            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            switch (GeneralSettings.world2GameNumberInLevel[5])
            {
                case 1:
                    {
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            StartCoroutine(CountdownTimer());
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// The same resume as VideoForCoinsYes, but without starting the video.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;

        if (GeneralSettings.world2CurrentLevel == 4)
        {
            switch (GeneralSettings.world2GameNumberInLevel[4])
            {
                case 1:
                    {
                        if (!games.game1.activeSelf)
                        {
                            games.game1.SetActive(true);
                        }
                        break;
                    }
                case 2:
                    {
                        if (!games.game2.activeSelf)
                        {
                            games.game2.SetActive(true);
                        }
                        break;
                    }
                case 3:
                    {
                        if (!games.game3.activeSelf)
                        {
                            games.game3.SetActive(true);
                        }
                        break;
                    }
                case 4:
                    {
                        if (!games.game4.activeSelf)
                        {
                            games.game4.SetActive(true);
                        }
                        break;
                    }
                case 5:
                    {
                        if (!games.game5.activeSelf)
                        {
                            games.game5.SetActive(true);
                        }
                        break;
                    }
                case 6:
                    {
                        if (!games.game6.activeSelf)
                        {
                            games.game6.SetActive(true);
                        }
                        break;
                    }
            }

            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.world2CurrentLevel == 5)
        {
            switch (GeneralSettings.world2GameNumberInLevel[5])
            {
                case 1:
                    {
                        if (!games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(true);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            StartCoroutine(CountdownTimer());
        }
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// A raycast with zero direction returns the collider that contains the point, and disabled
    /// colliders are not hit, so only objects enabled by EnableCollider can be named. Example: a
    /// tap over Object_4 with its collider on returns "Object_4"; a tap on empty space returns an
    /// empty string.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        Vector2 origin = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero);

        if (hit.collider != null)
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
