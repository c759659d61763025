/*
 * Runs one round of a hidden-object game. Awake resets the score and state, hides the menus and
 * every game root, turns on the root chosen by GeneralSettings.currentLevel and gameNumberInLevel,
 * and schedules StartGame, which starts a count-up clock on level 1 or a countdown on level 2.
 * While Variables.startGame is set, Update runs the hint timers and the wrong-answer penalty. The
 * pause, penalty and coin menus clear that flag and stop this behaviour's coroutines, and the
 * resume paths set it again and restart the clock. A found item's list slot is refilled from
 * hiddenObjectsDictionary, and the next item's collider is enabled so it can be hit; scoring uses
 * the combo flags that FillCombo raises and ComboByTime drains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLevelTwo : MonoBehaviour
{
    [System.Serializable]
    public class ScriptsL2
    {
        /// <summary>
        /// Its Start method is run again through SendMessage each time five wrong answers trigger
        /// the penalty pause.
        /// </summary>
        public PenaltyPauseMenu penaltyPauseMenuScript;
    }

    [System.Serializable]
    public class ItemsL2
    {
        /// <summary>
        /// Each holder pairs by number with the Text on the next line, and its legacy Animation
        /// plays the appear or disappear clip when that slot is refilled or emptied.
        /// </summary>
        public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
        /// <summary>
        /// These four slots show the names of the items the player is looking for.
        /// ChangeObjectInList compares them against a found item's name, and Awake clears them.
        /// </summary>
        public Text item1text, item2text, item3text, item4text;
    }

    [System.Serializable]
    public class CombosL2
    {
        /// <summary>
        /// The meter's fillAmount runs from 0 to 1. FillCombo sets it to 1 and ComboByTime drains a
        /// third per second, so a full meter empties in three seconds.
        /// </summary>
        public Image comboFull;
        /// <summary>
        /// FillCombo leaves one flag set per step. AddScore tests them in order from 2x to 6x, so
        /// if several were set, the lowest would decide the multiplier.
        /// </summary>
        public bool combo2x, combo3x, combo4x, combo5x, combo6x;
    }

    [System.Serializable]
    public class GamesL2
    {
        /// <summary>
        /// game1 to game6 are the level-1 roots, chosen by gameNumberInLevel[1] values 1 to 6, and
        /// gameTA is the level-2 root, chosen by gameNumberInLevel[2] equal to 1.
        /// </summary>
        public GameObject game1, game2, game3, game4, game5, game6, gameTA;
    }

    [System.Serializable]
    public class MenusL2
    {
        /// <summary>
        /// Awake registers all five in menuManager.disabledObjects and disables each one before
        /// play begins.
        /// </summary>
        public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
    }

    [System.Serializable]
    public class HintL2
    {
        public GameObject buttonHintAnimHolder;
        public Button btnHint;
        /// <summary>
        /// While true, a hint marker is on screen, Hint will not spend coins again, and the
        /// inactivity countdown is held at 10.
        /// </summary>
        public bool hintOn;
        /// <summary>
        /// hintDisableTime is how long a marker stays up (1.5 s), and hintInactivityTime is the
        /// idle time before the button is nudged (10 s). Both are reset to these values wherever a
        /// hint ends.
        /// </summary>
        public float hintDisableTime, hintInactivityTime;
        public Animator lostCoinsAnimator;
        /// <summary>
        /// These hold Animator hashes of full state paths. Hint replays lostCoinsState from time 0
        /// each time coins are spent.
        /// </summary>
        public int buyCoinsState, lostCoinsState;
    }

    [System.Serializable]
    public class BingoL2
    {
        /// <summary>
        /// Awake fills this with the hash of the "Base Layer.Bingo2Animation" state path.
        /// </summary>
        public int bingoStateHash;
    }

    public ScriptsL2 scripts;
    public ItemsL2 items;
    public CombosL2 combos;
    public GamesL2 games;
    public MenusL2 menus;
    public HintL2 hints;
    public BingoL2 bingos;

    public MenuManager menuManager;
    /// <summary>
    /// playTime counts whole seconds on level 1. The minutes and seconds fields below are shared by
    /// both clocks to format timeText.
    /// </summary>
    int playTime;
    int minutes;
    int seconds;
    public Text timeText;

    GameObject item1;
    GameObject item2;
    GameObject item3;
    GameObject item4;
    Text item1text;
    Text item2text;
    Text item3text;
    Text item4text;

	/// <summary>
	/// AddScore adds to this and copies the total into GeneralSettings.pointsSum after every call.
	/// </summary>
	[HideInInspector]
	public int pointsSum;
	/// <summary>
	/// FillCombo raises the combo only while this is above zero. Awake sets it to zero, so
	/// something outside this file must set it before combos can build.
	/// </summary>
	[HideInInspector]
	public int numberOfHiddenObjects;
	/// <summary>
	/// The key is the item name that EnableCollider maps to a scene object, and the value is the
	/// text shown in a list slot. First() is taken as the next item, so whatever entry enumeration
	/// yields first is served next.
	/// </summary>
	[HideInInspector]
	public Dictionary<string,string> hiddenObjectsDictionary;
    /// <summary>
    /// Delay in seconds, 1.25 as set in Awake, between Awake and the scheduled StartGame.
    /// </summary>
    [HideInInspector]
    public float startGameTime;

	/// <summary>
	/// Seconds left in the window for chaining wrong answers. Each wrong answer sets it to 2, and
	/// when it reaches 0, Update clears the count.
	/// </summary>
	[HideInInspector]
	public float timerForWrongAnswers;
	bool isWrongAnswer;
	[HideInInspector]
	public int numberOfWrongAnswers;
    /// <summary>
    /// Seconds left on the level-2 countdown. Awake sets it to 30 and it is not reset on resume, so
    /// a paused countdown continues where it stopped.
    /// </summary>
    int timeInt;
    public int TimeInt {
        set { timeInt = value; }
        get { return timeInt; }
    }

    private void Awake()
    {
        print("GeneralSettings.currentLevel: " + GeneralSettings.currentLevel);
        // The current level is saved under the PlayerPrefs key "level" and written to disk at
        // once.
        PlayerPrefs.SetInt("level", GeneralSettings.currentLevel);
        PlayerPrefs.Save();
        // gameNumberInLevel is indexed by the level number here, so the array must be longer than
        // the highest level that is used.
        print("game in level " + GeneralSettings.currentLevel + ": " + GeneralSettings.gameNumberInLevel[GeneralSettings.currentLevel]);

        startGameTime = 1.25f;

        // The chained assignment zeroes the local score, the shared score and the item count
        // together.
        numberOfHiddenObjects=pointsSum=GeneralSettings.pointsSum=0;
        // The slots start empty, so ChangeObjectInList can only match names that are put into them
        // after Awake.
        items.item1text.text=items.item2text.text=items.item3text.text=items.item4text.text= string.Empty;
        numberOfWrongAnswers = 0;

        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        // The level-2 countdown starts from 30 seconds, shown as 00:30.
        timeInt = 30;

        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10f;
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");

        //disable objects on game start////////////////////
        menuManager.disabledObjects = new GameObject[5];
        // Each menu is registered in the manager's array and then disabled through it, one by one,
        // in the same order.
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

        // Every game root is turned off first, so once the level switch below has run, at most one
        // root is active.
        games.game1.SetActive(false);
        games.game2.SetActive(false);
        games.game3.SetActive(false);
        games.game4.SetActive(false);
        games.game5.SetActive(false);
        games.game6.SetActive(false);

        games.gameTA.SetActive(false);
        // On level 1, values 1 to 6 pick game1 to game6. On level 2, only the value 1 picks
        // gameTA. Any other level or value leaves every root off.
        if (GeneralSettings.currentLevel == 1)
        {
            switch (GeneralSettings.gameNumberInLevel[1])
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
            }
        }
        else if (GeneralSettings.currentLevel == 2)
        {
            switch (GeneralSettings.gameNumberInLevel[2])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                        games.gameTA.SetActive(true);
                    break;
            }
        }
        else { }
        
        // StartGame runs startGameTime seconds later, but the hint button check runs now.
        // CheckCoinsForHint only ever enables the button, so with too few coins the button keeps
        // its scene state.
        Invoke("StartGame", startGameTime);
        CheckCoinsForHint();

        // The menu music is swapped for the in-game music.
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();

        ChangeFontForThai();
    }

    /// <summary>
    /// The two arrays are parallel: entry i of one maps to entry i of the other, and both need at
    /// least three entries.
    /// </summary>
    public Font[] normalFonts;
    public Font[] thaiFonts;
    /// <summary>
    /// This flag makes each swap direction run once and be skipped until the language setting
    /// changes.
    /// </summary>
    public bool usingThaiFont;
    public void ChangeFontForThai()
    {
        // The swap runs only when the saved language is "_th" and the Thai fonts are not yet in
        // use. Resources.FindObjectsOfTypeAll also returns Text components on inactive objects, so
        // hidden menus are converted too.
        if (PlayerPrefs.GetString("choosenLanguage") == "_th" && !usingThaiFont)
        {
            usingThaiFont = true;
            Text[] texts = Resources.FindObjectsOfTypeAll<Text>();
            for (int i = 0; i < texts.Length; i++)
            {
                // Fonts 0 to 2 map to their Thai counterparts by index.
                if (texts[i].font == normalFonts[0])
                {
                    texts[i].font = thaiFonts[0];
                }
                else if (texts[i].font == normalFonts[1])
                {
                    texts[i].font = thaiFonts[1];
                }
                else if (texts[i].font == normalFonts[2])
                {
                    texts[i].font = thaiFonts[2];
                }
                else
                {
                    // Any other font, including one already Thai, falls back to thaiFonts[0].
                    texts[i].font = thaiFonts[0];
                }

                // The text itself is passed through ThaiFontAdjuster only in this direction. The
                // reverse swap below changes fonts alone and leaves the text as it is.
                texts[i].text = ThaiFontAdjuster.Adjust(texts[i].text);
            }
        }

        // The reverse swap runs when a different language is saved while the Thai fonts are still
        // marked in use. Unknown fonts fall back to normalFonts[0].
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
                else if (texts[i].font == thaiFonts[1])
                {
                    texts[i].font = normalFonts[1];
                }
                else if (texts[i].font == thaiFonts[2])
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
        // Runs once the delayed start fires, after Awake has already swapped fonts where needed.
        HelperClass.AdjustThaiLanguageForAllTextComponents();

        menuManager.ShowMenu(menus.gamePlayMenu);

        // Setting this flag turns on the per-frame work in Update and keeps the clock loops
        // running.
        Variables.startGame = true;

        // The combo is cleared the same way ResetCombo clears it, so a new round begins at x1.
        combos.comboFull.fillAmount = 0f;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        playTime = 0;
        seconds = 0;
        minutes = 0;

        // Level 1 counts up from zero and level 2 counts down from timeInt. Any other level starts
        // no clock.
        if (GeneralSettings.currentLevel == 1)
        {
            StartCoroutine(Playtimer());
        }
        else if (GeneralSettings.currentLevel == 2)
        {
            // The label shows the literal 30 seconds until the first countdown tick replaces it.
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);
            StartCoroutine(CountdownTimer());
        }
    }

    void Update()
    {
        if (Variables.startGame)
        {
            // The hint timers run only during play, so a pause freezes both the nudge countdown
            // and a shown hint's expiry.
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // The window drains only after a wrong answer. For example, two misses 2.5 s apart do
            // not add up, because the count was cleared in between.
            if (isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }

            // Once the window expires, the count starts again from zero. This also runs every
            // frame while no window is open, which just zeroes values that are already zero.
            if (timerForWrongAnswers <= 0)
            {
                timerForWrongAnswers = 0f;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            // The penalty check runs after the window update, so a fifth miss inside the window
            // pauses the game in the same frame.
            PauseGameOnFiveWrongAnswers();
        }

        // Escape is read even while paused, since that is the only state in which it resumes the
        // game.
        PauseGameOnBackspace();
    }

    void PauseGameOnBackspace()
    {
        // During play, Escape pauses. While pauseOn is set, it resumes. Before StartGame, when
        // both flags are false, it does nothing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Variables.startGame)
            {
                PauseGame();
            }
            else if (Variables.pauseOn == true)
            {
                ResumeGame();
            }
        }
    }


    /// <summary>
    /// Each pass waits a second of scaled time and then adds one. After startGame is cleared, the
    /// loop ends once the current wait is over.
    /// </summary>
    IEnumerator Playtimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            playTime += 1;
            // Example: playTime 125 shows 02:05. Minutes wrap at 60, so 3600 seconds shows 00:00.
            seconds = playTime % 60;
            minutes = (playTime / 60) % 60;
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    /// <summary>
    /// The countdown only ever lowers timeInt. When the time runs out, nothing here stops the
    /// round: startGame stays set and the else branch repeats each second.
    /// </summary>
    IEnumerator CountdownTimer()
    {
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1f);
            if (timeInt > 0)
            {
                // The tick sound plays when timeInt is 5 down to 1 before it is lowered, that is
                // on the ticks that show 00:04 through 00:00.
                if(timeInt <= 5 && timeInt > 0)
                {
                    SoundManager.Instance.ClockPlay();
                }
                timeInt -= 1;
                seconds = timeInt % 60;
                minutes = (timeInt / 60) % 60;
                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // At zero, timeText is rewritten as 00:00, the ticking sound is stopped and the
                // end sound plays again every second while the loop keeps running.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);
            
                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    void HintBtnInactivity()
    {
        // The countdown runs only while no hint is shown and a hint is affordable. Because it is
        // tested with >= 0 before it is lowered, it has to pass below zero before the nudge fires.
        if (hints.hintInactivityTime >= 0 && !hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if (!hints.hintOn && GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            // The button's legacy Animation plays with a sound, then the 10 s wait restarts, so an
            // idle player who can afford a hint is nudged about every ten seconds.
            hints.buttonHintAnimHolder.animation.Play();

            SoundManager.Instance.SoundHintInactivity();

            hints.hintInactivityTime = 10f;
        }
        else if (hints.hintOn || GeneralSettings.coins < GeneralSettings.coinsForHint)
        {
            hints.hintInactivityTime = 10f;
        }
    }

    void DisableHintAfterSeconds()
    {
        // Once 1.5 s of play have passed with a marker up, hintOn flips back to false and every
        // active object tagged "Hint" is turned off.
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
                // Both timers go back to their start values. CheckCoinsForHint then re-enables the
                // button only if another hint is still affordable.
                hints.hintInactivityTime = 10;
                hints.hintDisableTime = 1.5f;

                CheckCoinsForHint();
            }
        }
    }



    //OnGameStop Despawn Game.
    public IEnumerator WaitForAnimation(Animator animator)
    {
        // The loop waits at least one frame before reading the state, so the check sees the
        // animator after the menu was shown. It then waits until layer 0 reaches the end of its
        // current state (normalizedTime 1).
        // A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
        do
        {
            yield return null;
        } while (animator.gameObject.activeInHierarchy && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1);
        // After the wait, the same level and game mapping that Awake uses switches off the running
        // game root.
        switch (GeneralSettings.currentLevel)
        {
            case 1:
                switch (GeneralSettings.gameNumberInLevel[1])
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
                break;

            case 2:
                switch (GeneralSettings.gameNumberInLevel[2])
                {
                    case 1:
                        games.gameTA.SetActive(false);
                        break;
                }
                break;
        }
        // Stops every coroutine this behaviour started, including the running clock. The combo,
        // the hint and the music are then reset just as BuyCoins resets them.
        StopAllCoroutines();
        ResetCombo();
        DisableHint();
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    public void PauseGame()
    {
        // Order matters here: the pause menu is shown first so its Animator can be waited on, and
        // startGame is cleared so Update and the clock stop. pauseOn is set so that Escape
        // resumes.
        menuManager.ShowMenu(menus.pauseMenu);
        Variables.startGame = false;
        Variables.pauseOn = true;
        // The coroutine hides the game root only after the pause menu's animation ends, or at once
        // if that menu is hidden again, as in the penalty path.
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));
        BannerAndInterstital.Instance.ShowBanner();
    }


    //after pause ends, continue normal game
    public void ResumeGame()
    {
        // The gameplay menu is shown first, but play restarts only once WaitForPauseMenuToClose
        // sees that both pause menus are inactive.
        BannerAndInterstital.Instance.HideBanner();

        menuManager.ShowMenu(menus.gamePlayMenu);
        // Ends a pause wait or a clock that is still running, so only the clock started once
        // the menus have closed counts.
        StopAllCoroutines();
        StartCoroutine(WaitForPauseMenuToClose());

        // The root is turned back on without waiting. If the player resumes before
        // WaitForAnimation has hidden the root, the activeSelf check leaves it as it is.
        switch (GeneralSettings.currentLevel)
        {
            case 1:
                switch (GeneralSettings.gameNumberInLevel[1])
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
                }
                break;
            case 2:
                switch (GeneralSettings.gameNumberInLevel[2])
                {
                    case 1:
                        if (!games.gameTA.activeSelf)
                            games.gameTA.SetActive(true);
                        break;
                }
                break;
        }
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
    }

    /// <summary>
    /// Polls once per frame. Play stays paused as long as either the pause menu or the penalty menu
    /// is still active.
    /// </summary>
    IEnumerator WaitForPauseMenuToClose()
    {
        do
        {
            yield return null;
        }
        while (menus.pauseMenu.activeSelf || menus.penaltyPauseMenu.activeSelf);
        // The flags flip only here, after the menus have closed, so Update and the Escape key
        // switch back to play together.
        Variables.startGame = true;
        Variables.pauseOn = false;

        // StartGame is not called on resume, so playTime and timeInt carry on. A countdown paused
        // at 00:17 resumes at 00:17.
        switch (GeneralSettings.currentLevel)
        {
            case 1:
                    StartCoroutine(Playtimer());
                    break;

            case 2:
                    StartCoroutine(CountdownTimer());
                    break;
        }
    }


    /// <summary>
    /// The slots are checked in order 1 to 4, and only the first whose text equals value is
    /// refilled. If no slot matches, neither the list nor the dictionary changes.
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

    void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        // With entries left, the slot shows the next item's text and plays the appear clip. With
        // none left, the slot is cleared and plays the disappear clip.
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
        // This has to come after the text is set. EnableCollider removes the same first entry, so
        // the slot's name and the newly hittable object stay the same item.
        EnableCollider();
    }

    /// <summary>
    /// Only an enabled collider can be hit by RaycastFunct2D, and HintTheObject marks the first
    /// child with an enabled collider. Enabling one here is what makes the next listed item
    /// findable and hintable.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            Debug.Log("count>0 so enabling colliders");
            // Each known name maps to the active scene object named "Object_N". Example: a first
            // key of "Vase" enables Object_4's 2D collider. A name not in this list enables
            // nothing.
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Elephant":
                    GameObject.Find("Object_1").collider2D.enabled = true;  
                    break;
                case "Rugby Ball":
                    GameObject.Find("Object_2").collider2D.enabled = true;  
                    break;
                case "Speaker":
                    GameObject.Find("Object_3").collider2D.enabled = true;  
                    break;
                case "Vase":
                    GameObject.Find("Object_4").collider2D.enabled = true;  
                    break;
                case "Spear":
                    GameObject.Find("Object_5").collider2D.enabled = true;  
                    break;
                case "Gramophone":
                    GameObject.Find("Object_6").collider2D.enabled = true;  
                    break;
                case "Work Bag":
                    GameObject.Find("Object_7").collider2D.enabled = true;  
                    break;
                case "Microphone":
                    GameObject.Find("Object_8").collider2D.enabled = true;  
                    break;
                case "Chicken":
                    GameObject.Find("Object_9").collider2D.enabled = true;  
                    break;
                case "Tennis Racket":
                    GameObject.Find("Object_10").collider2D.enabled = true;  
                    break;
                case "Beetle":
                    GameObject.Find("Object_11").collider2D.enabled = true;  
                    break;
                case "Sneaker":
                    GameObject.Find("Object_12").collider2D.enabled = true;  
                    break;
                case "Clock":
                    GameObject.Find("Object_13").collider2D.enabled = true;  
                    break;
                case "Feather":
                    GameObject.Find("Object_14").collider2D.enabled = true;  
                    break;
                case "Antlers":
                    GameObject.Find("Object_15").collider2D.enabled = true;  
                    break;
                case "Pharaoh":
                    GameObject.Find("Object_16").collider2D.enabled = true;  
                    break;
                case "Bottle":
                    GameObject.Find("Object_17").collider2D.enabled = true;  
                    break;
                case "Baseball Bat":
                    GameObject.Find("Object_18").collider2D.enabled = true;  
                    break;
                case "Pinecone":
                    GameObject.Find("Object_19").collider2D.enabled = true;  
                    break;
                case "Paper Plane":
                    GameObject.Find("Object_20").collider2D.enabled = true;  
                    break;
                case "Chilly Pepper":
                    GameObject.Find("Object_21").collider2D.enabled = true;  
                    break;
                case "Dinosaur":
                    GameObject.Find("Object_22").collider2D.enabled = true;  
                    break;
                case "Book":
                    GameObject.Find("Object_23").collider2D.enabled = true;  
                    break;
                case "Hand":
                    GameObject.Find("Object_24").collider2D.enabled = true;  
                    break;
                case "Chess Piece":
                    GameObject.Find("Object_25").collider2D.enabled = true;  
                    break;
                case "Paw Print":
                    GameObject.Find("Object_26").collider2D.enabled = true;  
                    break;
                case "Fish":
                    GameObject.Find("Object_27").collider2D.enabled = true;  
                    break;
                case "Helmet":
                    GameObject.Find("Object_28").collider2D.enabled = true;  
                    break;
                case "Playing Card":
                    GameObject.Find("Object_29").collider2D.enabled = true;  
                    break;
                case "Doll":
                    GameObject.Find("Object_30").collider2D.enabled = true;  
                    break;
                case "Snake":
                    GameObject.Find("Object_31").collider2D.enabled = true;  
                    break;
                case "Horse":
                    GameObject.Find("Object_32").collider2D.enabled = true;  
                    break;
                case "Poseidon":
                    GameObject.Find("Object_33").collider2D.enabled = true;  
                    break;
                case "Babushka Doll":
                    GameObject.Find("Object_34").collider2D.enabled = true;  
                    break;
                case "Lobster":
                    GameObject.Find("Object_35").collider2D.enabled = true;  
                    break;
                case "Sword":
                    GameObject.Find("Object_36").collider2D.enabled = true;  
                    break;
                case "Sausage":
                    GameObject.Find("Object_37").collider2D.enabled = true;  
                    break;
                case "Lollipop":
                    GameObject.Find("Object_38").collider2D.enabled = true;  
                    break;
                case "Ship":
                    GameObject.Find("Object_39").collider2D.enabled = true;  
                    break;
                case "Pliers":
                    GameObject.Find("Object_40").collider2D.enabled = true;  
                    break;
                case "Wrench":
                    GameObject.Find("Object_41").collider2D.enabled = true;  
                    break;
                case "Shaving Brush":
                    GameObject.Find("Object_42").collider2D.enabled = true;  
                    break;
            }
            // The first entry is removed whether or not its name matched a case, so each call uses
            // up exactly one entry.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }


    public void AddScore(int pointsPerObject)
    {
        // The first set flag wins. Example: 10 points while combo3x is set adds 30, and with no
        // flag set it adds 10.
        if (combos.combo2x)
        {
            pointsSum += 2 * pointsPerObject;
        }
        else if (combos.combo3x)
        {
            pointsSum += 3 * pointsPerObject;
        }
        else if (combos.combo4x)
        {
            pointsSum += 4 * pointsPerObject;
        }
        else if (combos.combo5x)
        {
            pointsSum += 5 * pointsPerObject;
        }
        else if (combos.combo6x)
        {
            pointsSum += 6 * pointsPerObject;
        }
        else
        {
            pointsSum += 1 * pointsPerObject;
        }
        // The shared total is written after every call, so other scenes read the latest score.
        GeneralSettings.pointsSum = pointsSum;
    }


    public void FillCombo()
    {
        // Nothing changes while the item count is zero, but the correct sound below still plays.
        if (numberOfHiddenObjects > 0)
        {
            // An empty meter starts the combo at 2x. A partly drained meter with level n set moves
            // to n+1 and refills, and 6x refills but stays at 6x.
            if (combos.comboFull.fillAmount == 0f)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo2x == true)
            {

                combos.comboFull.fillAmount = 1f;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo3x == true)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo4x == true)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo5x == true)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if (combos.comboFull.fillAmount < 1f && combos.combo6x == true)
            {
                combos.comboFull.fillAmount = 1f;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }

        SoundManager.Instance.SoundCorrectPlay();
    }

    /// <summary>
    /// This uses Time.deltaTime, so it must be called once per frame to drain at a third per
    /// second. A full meter lasts three seconds, and every flag is cleared when it runs out.
    /// </summary>
    public void ComboByTime()
    {
        if (combos.combo2x == true)
        {
            combos.comboFull.fillAmount -= ((1 / 3f) * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo3x == true)
        {
            // Each higher level also clears the flags below it, so AddScore's first-match order
            // picks the level that is really active.
            combos.combo2x = false;
            combos.comboFull.fillAmount -= ((1 / 3f) * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo4x == true)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= ((1 / 3f) * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo5x == true)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= ((1 / 3f) * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if (combos.combo6x == true)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= ((1 / 3f) * Time.deltaTime);
            if (combos.comboFull.fillAmount <= 0f)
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
        // Each miss restarts the two-second window, and the count then goes up by one.
        timerForWrongAnswers = 2;
        if (timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers += 1;
        }
        // The marker goes to the pointer's ray origin at z 20 and takes this controller's
        // rotation.
        Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 position = touchRay.origin;
        GameObject wrongAnswerObject = WrongAnswerObjectPooler.instance.GetPooledObject();
        // If the pool has no free marker, the method returns at once, before the sound, the combo
        // reset and the hint clearing.
        if (wrongAnswerObject == null)
            return;
        wrongAnswerObject.transform.position = new Vector3(position.x, position.y, 20);
        wrongAnswerObject.transform.rotation = transform.rotation;
        wrongAnswerObject.SetActive(true);

        SoundManager.Instance.SoundWrongPlay();
        // A miss resets the combo and takes down any shown hint, which also makes the hint button
        // clickable again.
        ResetCombo();

        DisableHint();
    }

    public void ResetWrongAnswers()
    {
        // Runs only if a miss has been counted. It clears the window and turns off every active
        // object tagged "WrongAnswer".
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

    //pause game on 5 wrong answers, reset counter and disable wrong object gizmos.
    public void PauseGameOnFiveWrongAnswers()
    {
        // The counters are cleared first so the penalty fires once. Markers from misses stay on
        // screen until ResetWrongAnswers turns them off.
        if (numberOfWrongAnswers >= 5)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0f;
            isWrongAnswer = false;

            // PauseGame is reused for its flags, banner and hiding of the game, and then the pause
            // menu is swapped for the penalty menu.
            PauseGame();
            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }
            menuManager.ShowMenu(menus.penaltyPauseMenu);
            // SendMessage runs every Start method on that object's behaviours, so the penalty menu
            // starts fresh each time.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    //method for reseting combo if invalid input.
    public void ResetCombo()
    {
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0f;
    }

    //Hint method////////////////////////////////////////////////////////////////////////
    public void Hint()
    {
        // When no hint is shown, a hint that can be afforded costs coinsForHint. Example: with 50
        // coins and a price of 10, 40 are saved to PlayerPrefs "coins" right away.
        if (hints.hintOn == false)
        {
            if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;

                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                PlayerPrefs.Save();

                // Layer -1 and time 0 replay the lost-coins state from its start, even if it is
                // already playing.
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);

                HintTheObject();
            }
            else
            {
                Debug.LogWarning("coins<: ");
                // With too few coins, the game pauses into the video-for-coins menu instead.
                BuyCoins();
            }
        }
        // The combo is reset and the click sound plays on every press, including one made while a
        // hint is already shown.
        ResetCombo();
        SoundManager.Instance.SoundClickPlay();
    }

    void HintTheObject()
    {
        // The marker goes on the first child of "HiddenObjects", in child order, whose collider is
        // enabled, which is an item that EnableCollider has made findable.
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");

        if (hiddenObjects == null)
        {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
        }
        else
        {
            int count = hiddenObjects.transform.childCount;

            for (int i = 0; i < count; i++)
            {
                if (hiddenObjects.transform.GetChild(i).collider2D.enabled == true)
                {
                    GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
                    if (hintObject == null) { return; }
                    // hintOn is set only after a pooled marker is available, so an empty pool
                    // leaves the hint off.
                    hints.hintOn = true;

                    // The marker copies that child's x, y and rotation, and takes z 20 as the
                    // wrong-answer markers do.
                    hintObject.transform.position = new Vector3(hiddenObjects.transform.GetChild(i).transform.position.x, hiddenObjects.transform.GetChild(i).transform.position.y, 20);
                    hintObject.transform.rotation = hiddenObjects.transform.GetChild(i).transform.rotation;
                    hintObject.SetActive(true);

                    // The button is disabled only when the marker is really active in the
                    // hierarchy, not just flagged active.
                    if (hintObject.activeInHierarchy)
                    {
                        DisableBtnHint();
                    }

                    // Only one marker is placed per hint.
                    break;
                }
            }
        }
    }

    public void DisableHint()
    {
        // The hint ends at once, both timers go back to their start values, and the active "Hint"
        // markers are turned off.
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

            // The button is re-enabled here without checking the coin balance.
            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    void CheckCoinsForHint()
    {
        // This can only enable the button and never disables it.
        if (GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
        else
        {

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
    /// This pauses through the shared flags, hides the game and stops this behaviour's coroutines,
    /// the clock included; VideoForCoinsYes and VideoForCoinsNo start a new clock.
    /// Only UnityException is caught.
    /// </summary>
    void BuyCoins()
    {
        try
        {
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            Variables.startGame = false;
            Variables.pauseOn = true;
            StopAllCoroutines();
            // The same level and game mapping as Awake turns off the running root so the coin menu
            // stands alone.
            switch (GeneralSettings.currentLevel)
            {
                case 1:
                    switch (GeneralSettings.gameNumberInLevel[1])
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
                    }
                    break;
                case 2:
                    switch (GeneralSettings.gameNumberInLevel[2])
                    {
                        case 1:
                            if (games.gameTA.activeSelf)
                                games.gameTA.SetActive(false);
                            break;
                    }
                    break;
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

    public void VideoForCoinsYes()
    {
        // The ad is started and play resumes at once, without waiting for it to finish. No coins
        // change in this method.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();
        // startGame and pauseOn are reset here, rather than by WaitForPauseMenuToClose, because
        // BuyCoins did not use the pause menu.
        Variables.startGame = true;
        Variables.pauseOn = false;
        switch (GeneralSettings.currentLevel)
        {
            case 1:
                switch (GeneralSettings.gameNumberInLevel[1])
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
                }
                // The clock restarts from the saved playTime or timeInt, since BuyCoins stopped
                // the previous one.
                StartCoroutine(Playtimer());
                break;

            case 2:
                switch (GeneralSettings.gameNumberInLevel[2])
                {
                    case 1:
                        if (!games.gameTA.activeSelf)
                            games.gameTA.SetActive(true);
                        break;
                }
                StartCoroutine(CountdownTimer());
                break;
        }
        
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        // The gameplay menu is shown last, after the root, the clock and the music have been
        // restored.
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// This matches VideoForCoinsYes except that no ad is started.
    /// </summary>
    public void VideoForCoinsNo()
    {
        Variables.startGame = true;
        Variables.pauseOn = false;
        switch (GeneralSettings.currentLevel)
        {
            case 1:
                switch (GeneralSettings.gameNumberInLevel[1])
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
                }
                StartCoroutine(Playtimer());
                break;

            case 2:
                switch (GeneralSettings.gameNumberInLevel[2])
                {
                    case 1:
                        if (!games.gameTA.activeSelf)
                            games.gameTA.SetActive(true);
                        break;
                }
                StartCoroutine(CountdownTimer());
                break;
        }

        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();
        menuManager.ShowMenu(menus.gamePlayMenu);
    }



    /// <summary>
    /// Converts a screen point to world space and casts a zero-length 2D ray, which hits only
    /// enabled colliders at that point.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {
        Vector2 origin = Camera.main.ScreenToWorldPoint(v);
        RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero);
        if (hit.collider != null)
        {
            // Returns the hit transform's name, or an empty string when no collider is there.
            return hit.transform.name;
        }
        return string.Empty;
    }

}
