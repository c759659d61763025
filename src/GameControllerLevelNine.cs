/*
 * Runs one world-2 hidden-object level. Awake resets the score and the miss counters, hides every
 * menu and game root, and turns on the one game picked by GeneralSettings.world2CurrentLevel and
 * world2GameNumberInLevel. Level 6 gets a count-up clock and level 7 a 30-second countdown, and
 * StartGame begins play after a delay. While Variables.startGame is true, Update runs the idle
 * hint nag, hint expiry and a two-second window for wrong answers, and five quick misses open a
 * penalty menu. Pause, penalty and coin-video flows share Variables.startGame, Variables.pauseOn
 * and StopAllCoroutines to stop the clock, and each resume path starts the clock again. Found
 * items refill their on-screen slot from hiddenObjectsDictionary and enable the next object's
 * collider, and points are multiplied by the combo level that FillCombo builds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// Level controller whose state is grouped into serializable nested classes, so each group appears
/// as a foldout in the Inspector and is wired there rather than in code.
/// </summary>
public class GameControllerLevelNine : MonoBehaviour
{
    [System.Serializable]
    public class ScriptsL9
    {
        /// <summary>
        /// PauseGameOnFiveWrongAnswers sends this script a "Start" message each time the penalty
        /// menu opens.
        /// </summary>
        public PenaltyPauseMenu penaltyPauseMenuScript;
    }

    [System.Serializable]
    public class ItemsL9
    {
        /// <summary>
        /// Each holder pairs with the text of the same number; SetAndRemoveText plays the legacy
        /// clips "ItemsAnimation" or "ItemsDisapearAnimation" on it, so each holder needs those
        /// clips.
        /// </summary>
        public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
        /// <summary>
        /// ChangeObjectInList compares a found item's value against these in the order 1 to 4, so
        /// if two slots show the same text only the first one is replaced.
        /// </summary>
        public Text item1text, item2text, item3text, item4text;
    }

    [System.Serializable]
    public class CombosL9
    {
        /// <summary>
        /// Its fillAmount is the combo meter: FillCombo sets it to 1 and ComboByTime drains a third
        /// per second, so a full bar lasts 3 seconds. Image.fillAmount is clamped to 0..1, which is
        /// why the drained bar lands exactly on the 0 that FillCombo tests for.
        /// </summary>
        public Image comboFull;
        /// <summary>
        /// FillCombo's transitions leave at most one of these true; AddScore reads them in the
        /// order 2x to 6x and falls back to a multiplier of 1 when none is set.
        /// </summary>
        public bool combo2x, combo3x, combo4x, combo5x, combo6x;
    }

    [System.Serializable]
    public class GamesL9
    {
        /// <summary>
        /// game1 to game6 serve level 6 with game numbers 1 to 6; gameTA serves level 7 with game
        /// number 1.
        /// </summary>
        public GameObject game1, game2, game3, game4, game5, game6, gameTA;
    }

    [System.Serializable]
    public class MenusL9
    {
        /// <summary>
        /// Awake also copies these five menus into menuManager.disabledObjects in this order.
        /// </summary>
        public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
    }

    [System.Serializable]
    public class HintL9
    {
        /// <summary>
        /// Root whose legacy Animation plays the idle nag when the player can afford a hint but has
        /// not used one.
        /// </summary>
        public GameObject buttonHintAnimHolder;
        public Button btnHint;
        /// <summary>
        /// True while a hint marker is on screen; it blocks new hints and pauses the idle nag
        /// count.
        /// </summary>
        public bool hintOn;
        /// <summary>
        /// hintDisableTime counts down from 1.5 s while a hint shows; hintInactivityTime counts
        /// down from 10 s of idle play before the nag.
        /// </summary>
        public float hintDisableTime, hintInactivityTime;
        public Animator lostCoinsAnimator;
        /// <summary>
        /// Full-path state hashes set in Awake; lostCoinsState is played from its start when a hint
        /// is bought.
        /// </summary>
        public int buyCoinsState, lostCoinsState;
    }

    [System.Serializable]
    public class BingoL9
    {
        /// <summary>
        /// Set in Awake to the hash of the full state path "Base Layer.Bingo2Animation".
        /// </summary>
        public int bingoStateHash;
    }

    //scripts
    public ScriptsL9 scripts;

    //link to other classes
    public ItemsL9 items;
    public CombosL9 combos;
    public GamesL9 games;
    public MenusL9 menus;
    public HintL9 hints;
    public BingoL9 bingos;

    public MenuManager menuManager;

    /// <summary>
    /// Whole seconds played on the level-6 clock; minutes and seconds below are shared by both
    /// clock coroutines for display.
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

    //vars
    //------------------------NEW VARS-----------------------------
    [HideInInspector]
    public int pointsSum;
    [HideInInspector]
    public int numberOfHiddenObjects = 0;
    [HideInInspector]
    public Dictionary<string, string> hiddenObjectsDictionary;

    [HideInInspector]
    public float startGameTime;

    /// <summary>
    /// Seconds left in the current miss window; each WrongAnswer sets it to 2 and Update drains it.
    /// </summary>
    [HideInInspector]
    public float timerForWrongAnswers;
    /// <summary>
    /// Makes Update drain timerForWrongAnswers only after at least one miss.
    /// </summary>
    private bool isWrongAnswer = false;
    [HideInInspector]
    public int numberOfWrongAnswers = 0;



    /// <summary>
    /// Seconds left on the level-7 countdown, starting at 30.
    /// </summary>
    private int timeInt = 30;
    /// <summary>
    /// normalFonts and thaiFonts are matched by index, and ChangeFontForThai reads indices 0 to 2
    /// of both, so each needs at least three entries.
    /// </summary>
    public Font[] normalFonts;
    public Font[] thaiFonts;
    /// <summary>
    /// Records which font set is applied, so a repeat call of ChangeFontForThai with the same
    /// language does nothing.
    /// </summary>
    public bool usingThaiFont;

    //countdown timer
    public int TimeInt
    {
        // Exposes the countdown so other code can read or change the remaining time-attack
        // seconds.
        get {return timeInt;}
        set {timeInt = value;}
    }

    void Awake()
    {
        // Stores the current world-2 level so it is saved even if the game closes during play.
        PlayerPrefs.SetInt("world2Level", GeneralSettings.world2CurrentLevel);
        PlayerPrefs.Save();

        // Indexing world2GameNumberInLevel with the current level throws if the level is past the
        // array's end.
        print("game in level " + GeneralSettings.world2CurrentLevel + ": " + GeneralSettings.world2GameNumberInLevel[GeneralSettings.world2CurrentLevel]);

        //----------------------------------Old values--------------------------------------------
        startGameTime = 1.25f;

        //new level
        numberOfHiddenObjects = 0;
        pointsSum = 0;
        // Clears the shared score so totals from an earlier level do not carry into this one.
        GeneralSettings.world2PointsSum = 0;

        //timer for wrong answers
        timerForWrongAnswers = 0;
        numberOfWrongAnswers = 0;


        //bingo
        bingos.bingoStateHash = Animator.StringToHash("Base Layer.Bingo2Animation");

        //timer
        timeInt = 30;

        //hints
        hints.hintDisableTime = 1.5f;
        // Idle seconds before the hint button nags; the same 10 is restored wherever the nag count
        // is reset.
        hints.hintInactivityTime = 10;
        // StringToHash of a full path like "Base Layer.LoseCoins" matches Animator.Play's
        // fullPathHash form.
        hints.lostCoinsState = Animator.StringToHash("Base Layer.LoseCoins");
        hints.buyCoinsState = Animator.StringToHash("Base Layer.BuyHints");


        //icon item text
        items.item1text.text = items.item2text.text = items.item3text.text = items.item4text.text = string.Empty;

        //------------------------------New values-----------------------------------
        menuManager.disabledObjects = new GameObject[5];
        // Five fixed slots, one per menu, in the same order as the MenusL9 fields.
        menuManager.disabledObjects[0] = menus.pauseMenu;
        menuManager.disabledObjects[1] = menus.highScoreMenu;
        menuManager.disabledObjects[2] = menus.penaltyPauseMenu;
        menuManager.disabledObjects[3] = menus.gamePlayMenu;
        menuManager.disabledObjects[4] = menus.videoForCoinsMenu;

        //disable all menus
        menuManager.DisableObject(menus.pauseMenu);
        // Every menu starts hidden; StartGame later shows only the gameplay menu.
        menuManager.DisableObject(menus.highScoreMenu);
        menuManager.DisableObject(menus.penaltyPauseMenu);
        menuManager.DisableObject(menus.gamePlayMenu);
        menuManager.DisableObject(menus.videoForCoinsMenu);

        //disable all games
        games.game1.SetActive(false);
        // Every game root is switched off first so that only the single game chosen below ends up
        // active.
        games.game2.SetActive(false);
        games.game3.SetActive(false);
        games.game4.SetActive(false);
        games.game5.SetActive(false);
        games.game6.SetActive(false);
        games.gameTA.SetActive(false);

        //set the number of the game in level and enable it
        if (GeneralSettings.world2CurrentLevel == 6) //small world
        {
            // A game number outside 1 to 6 matches no case and leaves every game off.
            switch (GeneralSettings.world2GameNumberInLevel[6])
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
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 7) //Time attack
        {
            // Time attack has only game 1; any other number leaves gameTA off.
            switch (GeneralSettings.world2GameNumberInLevel[7])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {
                        games.gameTA.SetActive(true);
                    }
                    break;
            }
        }


        // StartGame runs after 1.25 s and sets Variables.startGame, which gates Update's per-frame
        // logic and keeps the clock loops running.
        Invoke("StartGame", startGameTime);

        // Only ever enables the button; a player without enough coins keeps whatever state the
        // button had in the scene.
        CheckCoinsForHint();

        //sounds
        SoundManager.Instance.BackgroundMenuMusicStop();
        // Swaps the menu music for the in-level track.
        SoundManager.Instance.BackgroundMusicPlay();

        // Runs on every load, so a level opened while Thai is chosen starts with Thai fonts
        // applied.
        ChangeFontForThai();
    }

    /// <summary>
    /// Swaps fonts on every Text that Resources.FindObjectsOfTypeAll returns, inactive ones
    /// included, when the saved language and usingThaiFont disagree. Fonts map by index: a Text
    /// using normalFonts[1] gets thaiFonts[1], and any font not in the first three gets
    /// thaiFonts[0]. Switching back maps the same way in reverse, with normalFonts[0] as the
    /// fallback.
    /// </summary>
    public void ChangeFontForThai()
    {
        // "_th" is the saved value of the "choosenLanguage" key that selects Thai.
        if((PlayerPrefs.GetString("choosenLanguage") == "_th") && (!usingThaiFont))
        {
            usingThaiFont = true;

            Text[] txtObjs = (Text[]) Resources.FindObjectsOfTypeAll(typeof(Text));

            for(int k = 0; k < txtObjs.Length; k++)
            {
                if(txtObjs[k].font == normalFonts[0])
                {
                    txtObjs[k].font = thaiFonts[0];
                }
                else if(txtObjs[k].font == normalFonts[1])
                {
                    txtObjs[k].font = thaiFonts[1];
                }
                else if(txtObjs[k].font == normalFonts[2])
                {
                    txtObjs[k].font = thaiFonts[2];
                }
                else
                {
                    txtObjs[k].font = thaiFonts[0];
                }

                // ThaiFontAdjuster.Adjust rewrites each string while switching to Thai; the
                // reverse branch below changes fonts only and leaves the text as it is.
                txtObjs[k].text = ThaiFontAdjuster.Adjust(txtObjs[k].text);
            }
        }

        // Runs only when the language is no longer Thai but Thai fonts are still in use.
        if((PlayerPrefs.GetString("choosenLanguage") != "_th") && (usingThaiFont))
        {
            usingThaiFont = false;

            Text[] txtObjs = (Text[]) Resources.FindObjectsOfTypeAll(typeof(Text));

            for(int k = 0; k < txtObjs.Length; k++)
            {
                if(txtObjs[k].font == thaiFonts[0])
                {
                    txtObjs[k].font = normalFonts[0];
                }
                else if(txtObjs[k].font == thaiFonts[1])
                {
                    txtObjs[k].font = normalFonts[1];
                }
                else if(txtObjs[k].font == thaiFonts[2])
                {
                    txtObjs[k].font = normalFonts[2];
                }
                else
                {
                    txtObjs[k].font = normalFonts[0];
                }
            }
        }
    }

    //start game
    private void StartGame()
    {
        // Applied again here because texts can be set between Awake and this delayed call.
        HelperClass.AdjustThaiLanguageForAllTextComponents();

        menuManager.ShowMenu(menus.gamePlayMenu);

        // From here Update runs the hint, miss and penalty logic, and the clock loops keep going
        // while this stays true.
        Variables.startGame = true;

        // The combo meter and every multiplier start empty, so the first correct find opens at 2x.
        combos.comboFull.fillAmount = 0;
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;

        // Clears both clocks' counters before starting whichever clock the level uses.
        playTime = 0;
        seconds = 0;
        minutes = 0;
        if(GeneralSettings.world2CurrentLevel == 6)
        {
            // Level 6 counts up from 00:00.
            StartCoroutine(Playtimer());   
        }
        else if(GeneralSettings.world2CurrentLevel == 7)
        {
            //timer set to 30 sec
            timeText.text = string.Format("{0:00}:{1:00}", minutes, 30);

            // Level 7 shows 00:30 at once, since CountdownTimer first updates the text one second
            // later.
            StartCoroutine(CountdownTimer());
        }
    }

    /// <summary>
    /// Work inside the startGame check stops while paused; the Escape check below runs every frame
    /// so Escape can also resume.
    /// </summary>
    void Update()
    {
        if(Variables.startGame)
        {
            HintBtnInactivity();
            DisableHintAfterSeconds();

            // Miss window: each miss sets it to 2 s, and it drains here. Example: misses at t=0
            // and t=1.5 leave the count at 2 with 2 s left; with no further miss the timer reaches
            // 0 at t=3.5 and the count clears.
            if(isWrongAnswer)
            {
                timerForWrongAnswers -= Time.deltaTime;
            }
            if(timerForWrongAnswers <= 0)
            {
                // Clamps the timer at 0 and clears the count and flag; when no miss is pending
                // this just keeps them at zero.
                timerForWrongAnswers = 0;
                numberOfWrongAnswers = 0;
                isWrongAnswer = false;
            }

            // Checked after the window update, so a fifth miss that lands inside the window still
            // counts.
            PauseGameOnFiveWrongAnswers();
        }

        PauseGameOnBackspace();   
    } 

    //pause on escape
    private void PauseGameOnBackspace()
    {
        // Escape is also what Unity reports for the Android back button.
        if (Input.GetKeyUp (KeyCode.Escape)) //if they pressed escape
        {
            if (Variables.startGame)
            {
                PauseGame();
            }
            else if (Variables.pauseOn)
            {
                // Escape resumes only when pauseOn is set, so it does nothing during the 1.25 s
                // before StartGame.
                ResumeGame();
            }
        }
    }

    //start timer
    IEnumerator Playtimer()
    {
        // Ticks once a second while startGame is true; once a pause clears it, the loop exits
        // after its current wait. Example: playTime 125 gives seconds 5 and minutes 2, shown as
        // 02:05, and minutes wrap to 00 after an hour.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);
            playTime += 1;
            seconds = playTime%60;
            minutes = (playTime/60)%60;

            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    //start timer --time attack
    IEnumerator CountdownTimer()
    {
        // Counts timeInt down once a second. The clock sound plays when timeInt is 5 to 1 before
        // the decrement, so the last five ticks, showing 00:04 to 00:00, each have a beep. Once
        // timeInt is 0 the else branch shows the time and plays the stop and end sounds, and it
        // repeats every second while startGame stays true.
        while (Variables.startGame)
        {
            yield return new WaitForSeconds(1);

            if(timeInt > 0)
            {
                if((timeInt <= 5) && (timeInt > 0))
                {
                    SoundManager.Instance.ClockPlay();
                }
                // minutes and seconds come from the remaining time, so 30 gives 00:29 after the
                // first tick.
                timeInt -= 1;
                seconds = timeInt%60;
                minutes = (timeInt/60)%60;


                timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
            else
            {
                // Shows the minutes from the last tick with timeInt, which is 0 here.
                timeText.text = string.Format("{0:00}:{1:00}", minutes, timeInt);

                SoundManager.Instance.ClockPlayStop();
                SoundManager.Instance.ClockEndPlay();
            }
        }
    }

    //hint inactivity
    private void HintBtnInactivity()
    {
        //if hint not on and enough coins
        if ((hints.hintInactivityTime >= 0) && (!hints.hintOn) && (GeneralSettings.coins >= GeneralSettings.coinsForHint))
        {
            // The idle count drains only while no hint shows and a hint is affordable. The frame
            // after it drops below zero takes the next branch, which plays the button animation
            // and sound once and starts a fresh 10 s count.
            hints.hintInactivityTime -= Time.deltaTime;
        }
        else if ((!hints.hintOn) && (GeneralSettings.coins >= GeneralSettings.coinsForHint))
        {
            //animation
            hints.buttonHintAnimHolder.animation.Play();

            //sound
            SoundManager.Instance.SoundHintInactivity();

            //reset timer
            hints.hintInactivityTime = 10.0f;
        }
        else if ((hints.hintOn) || (GeneralSettings.coins < GeneralSettings.coinsForHint))
        {
            // While a hint shows or coins are short, the count is held at 10 so the nag starts
            // fresh later.
            hints.hintInactivityTime = 10.0f;
        }
    }

    //hint --disable after 1.5 seconds
    private void DisableHintAfterSeconds()
    {
        //disable hint after 1.5 seconds
        if (hints.hintOn)
        {
            // The hint marker stays on screen for 1.5 s of unpaused frames.
            hints.hintDisableTime -= Time.deltaTime;
            if (hints.hintDisableTime <= 0)
            {
                // hintOn is true on this path, so the toggle always turns it off.
                hints.hintOn = !hints.hintOn;

                //disable hint animation
                GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
                // FindGameObjectsWithTag returns only active objects, so this deactivates each
                // hint marker on screen.
                for (int i = 0; i < hintsArray.Length; i++)
                {
                    hintsArray[i].SetActive(false);
                }

                //reset timer
                hints.hintInactivityTime = 10.0f;
                hints.hintDisableTime = 1.5f;

                // Unlike DisableHint, this path turns the button back on only if a hint is still
                // affordable, so HintTheObject's disable holds when coins ran out.
                CheckCoinsForHint();
            }
        }
    }

    //wait for animation to end, then disable the game
    public IEnumerator WaitForAnimation(Animator animator)
    {
        // This waits at least one frame before reading. It ends once layer 0's current state has
        // played through once (normalizedTime 1).
        // A menu hidden again, as the pause menu is under the penalty menu, ends the wait at once.
        AnimatorStateInfo animationState;
        do
        {
            yield return null;
            
            animationState = animator.GetCurrentAnimatorStateInfo(0);
        }while(animator.gameObject.activeInHierarchy && animationState.normalizedTime < 1);

        // Once the menu animation has finished, the active game root is turned off so nothing
        // behind the menu can be clicked.
        if(GeneralSettings.world2CurrentLevel == 6)
        {
            switch (GeneralSettings.world2GameNumberInLevel[6])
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
        else if(GeneralSettings.world2CurrentLevel == 7)
        {
            switch (GeneralSettings.world2GameNumberInLevel[7])
            {
                case 1:
                    games.gameTA.SetActive(false);
                    break;
            }
        }

        // Stops the clock coroutine so time does not pass while the menu is up; resume paths start
        // a new clock.
        StopAllCoroutines();
        ResetCombo();
        // Any showing hint is cleared and the button re-enabled, so a paused hint does not carry
        // over.
        DisableHint();

        //sounds 
        SoundManager.Instance.BackgroundMusicStop();
        SoundManager.Instance.BackgroundMenuMusicPlay();
        // Switches to menu music and plays the click sound after the menu has finished its
        // animation.
        SoundManager.Instance.SoundClickPlay();
    }

    //pause game
    public void PauseGame()
    {
        //pause game
        menuManager.ShowMenu(menus.pauseMenu);
        // The clock loops exit at their next tick once startGame is false, and pauseOn lets Escape
        // resume.
        Variables.startGame = false;
        Variables.pauseOn = true;

        //wait for pause menu to show
        StartCoroutine(WaitForAnimation(menus.pauseMenu.GetComponent<Animator>()));

        // A banner is shown while paused; ResumeGame hides it.
        BannerAndInterstital.Instance.ShowBanner();
    }

    //resume game
    public void ResumeGame()
    {
        //Banner
        BannerAndInterstital.Instance.HideBanner();

        // Showing the gameplay menu starts the close of the pause menu; WaitForPauseMenuToClose
        // below waits for it.
        menuManager.ShowMenu(menus.gamePlayMenu);

        // Ends a pause wait or a clock that is still running, so only the clock started once
        // the menus have closed counts.
        StopAllCoroutines();
        //wait for pause menu to close
        StartCoroutine(WaitForPauseMenuToClose());

        //enable games...
        if(GeneralSettings.world2CurrentLevel == 6) //small world
        {
            // Turns the level's game root back on, since WaitForAnimation turned it off when the
            // pause began.
            switch (GeneralSettings.world2GameNumberInLevel[6])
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
            }
        }
        else if (GeneralSettings.world2CurrentLevel == 7)  //Time attack
        {
            switch (GeneralSettings.world2GameNumberInLevel[7])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {                        
                        games.gameTA.SetActive(true);
                    }
                    break;
            }

        }

        //sounds
        SoundManager.Instance.BackgroundMenuMusicStop();
        // Back to the in-level music with a click.
        SoundManager.Instance.BackgroundMusicPlay();        
        SoundManager.Instance.SoundClickPlay();
    }

    //resume game
    private IEnumerator WaitForPauseMenuToClose()
    {
        // Polls once a frame until both the pause menu and the penalty menu are inactive, so play
        // never restarts under either one.
        do
        {
            yield return null;

        }while((menus.pauseMenu.activeSelf)  ||  (menus.penaltyPauseMenu.activeSelf));

        // Play flags return only after the menus are gone, so Update's miss and hint logic stays
        // idle until then.
        Variables.startGame = true;
        Variables.pauseOn = false;

        // The level-7 countdown resumes from the remaining timeInt rather than from 30.
        if(GeneralSettings.world2CurrentLevel == 6)
        {
            StartCoroutine(Playtimer());  
        }
        else if(GeneralSettings.world2CurrentLevel == 7)
        {
            //timer
            StartCoroutine(CountdownTimer());
        }
    }

    //change object in background for new item in list
    public void ChangeObjectInList(string key, string value)
    {
        //compare item with this element
        if (items.item1text.text.Equals(value))
        {
            // A value that matches none of the four slots changes nothing and consumes no
            // dictionary entry.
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
    /// Fills the slot with the first dictionary entry's label, or empties it with the disappear
    /// clip when none are left. The label is read before EnableCollider removes that same first
    /// entry, so the slot text and the collider it enables belong to one item. Example: with
    /// entries Moon then Frog, the slot shows Moon's label, Object_1 becomes clickable and Moon is
    /// removed, so the next refill shows Frog.
    /// </summary>
    private void SetAndRemoveText(Text itemText, GameObject itemAnimationHolder)
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            itemText.text = hiddenObjectsDictionary.First().Value;
            itemAnimationHolder.animation.Play("ItemsAnimation");
        }
        else
        {
            itemText.text = String.Empty;
            itemAnimationHolder.animation.Play("ItemsDisapearAnimation");
        }

        //enable collider
        EnableCollider();
    }

    /// <summary>
    /// Maps the first entry's key to its scene object, "Object_1" to "Object_42", and enables its
    /// Collider2D so clicks can hit it. GameObject.Find only finds active objects, and a key not in
    /// the list enables nothing, though the entry is still removed below.
    /// </summary>
    public void EnableCollider()
    {
        if (hiddenObjectsDictionary.Count > 0)
        {
            switch (hiddenObjectsDictionary.First().Key)
            {
                case "Moon":
                    GameObject.Find("Object_1").collider2D.enabled = true;
                    break;
                case "Monkey":
                    GameObject.Find("Object_2").collider2D.enabled = true;
                    break;
                case "Owls":
                    GameObject.Find("Object_3").collider2D.enabled = true;
                    break;
                case "Frog":
                    GameObject.Find("Object_4").collider2D.enabled = true;
                    break;
                case "Microscope":
                    GameObject.Find("Object_5").collider2D.enabled = true;
                    break;
                case "Shoe":
                    GameObject.Find("Object_6").collider2D.enabled = true;
                    break;
                case "Pine Cones":
                    GameObject.Find("Object_7").collider2D.enabled = true;
                    break;
                case "Iron":
                    GameObject.Find("Object_8").collider2D.enabled = true;
                    break;
                case "Coins":
                    GameObject.Find("Object_9").collider2D.enabled = true;
                    break;
                case "Hair Brush":
                    GameObject.Find("Object_10").collider2D.enabled = true;
                    break;
                case "Pitcher":
                    GameObject.Find("Object_11").collider2D.enabled = true;
                    break;
                case "Saxophone":
                    GameObject.Find("Object_12").collider2D.enabled = true;
                    break;
                case "Buddha":
                    GameObject.Find("Object_13").collider2D.enabled = true;
                    break;
                case "Goblet":
                    GameObject.Find("Object_14").collider2D.enabled = true;
                    break;
                case "Snake":
                    GameObject.Find("Object_15").collider2D.enabled = true;
                    break;
                case "Hat":
                    GameObject.Find("Object_16").collider2D.enabled = true;
                    break;
                case "Basket":
                    GameObject.Find("Object_17").collider2D.enabled = true;
                    break;
                case "Tulips":
                    GameObject.Find("Object_18").collider2D.enabled = true;
                    break;
                case "Lizard":
                    GameObject.Find("Object_19").collider2D.enabled = true;
                    break;
                case "Ice Cream":
                    GameObject.Find("Object_20").collider2D.enabled = true;
                    break;
                case "Umbrella":
                    GameObject.Find("Object_21").collider2D.enabled = true;
                    break;
                case "Woodpecker":
                    GameObject.Find("Object_22").collider2D.enabled = true;
                    break;
                case "Bell":
                    GameObject.Find("Object_23").collider2D.enabled = true;
                    break;
                case "Globe":
                    GameObject.Find("Object_24").collider2D.enabled = true;
                    break;
                case "Grasshopper":
                    GameObject.Find("Object_25").collider2D.enabled = true;
                    break;
                case "Letter":
                    GameObject.Find("Object_26").collider2D.enabled = true;
                    break;
                case "Bird Cage":
                    GameObject.Find("Object_27").collider2D.enabled = true;
                    break;
                case "Binoculars":
                    GameObject.Find("Object_28").collider2D.enabled = true;
                    break;
                case "Mushrooms":
                    GameObject.Find("Object_29").collider2D.enabled = true;
                    break;
                case "Pumpkin":
                    GameObject.Find("Object_30").collider2D.enabled = true;
                    break;
                case "Balloon":
                    GameObject.Find("Object_31").collider2D.enabled = true;
                    break;
                case "Apples":
                    GameObject.Find("Object_32").collider2D.enabled = true;
                    break;
                case "Knife":
                    GameObject.Find("Object_33").collider2D.enabled = true;
                    break;
                case "Mask":
                    GameObject.Find("Object_34").collider2D.enabled = true;
                    break;
                case "Wooden Toy Train":
                    GameObject.Find("Object_35").collider2D.enabled = true;
                    break;
                case "Books":
                    GameObject.Find("Object_36").collider2D.enabled = true;
                    break;
                case "Sunflowers":
                    GameObject.Find("Object_37").collider2D.enabled = true;
                    break;
                case "Camera":
                    GameObject.Find("Object_38").collider2D.enabled = true;
                    break;
                case "Violin":
                    GameObject.Find("Object_39").collider2D.enabled = true;
                    break;
                case "Accordion":
                    GameObject.Find("Object_40").collider2D.enabled = true;
                    break;
                case "Truck":
                    GameObject.Find("Object_41").collider2D.enabled = true;
                    break;
                case "Thimble":
                    GameObject.Find("Object_42").collider2D.enabled = true;
                    break;
            }
            // Removing the entry after enabling its collider means each call moves on by one item,
            // and a call on an empty dictionary does nothing.
            hiddenObjectsDictionary.Remove(hiddenObjectsDictionary.First().Key);
        }
    }

    //add score
    public void AddScore(int pointsPerObject)
    {
        // The first true flag in the order 2x to 6x sets the multiplier. Example: pointsPerObject
        // 10 with combo3x adds 30, and with no flag adds 10.
        if(combos.combo2x)
        {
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

        // Copies the running total to the shared settings after every score.
        GeneralSettings.world2PointsSum = pointsSum;
    }

    //fill combo
    public void FillCombo()
    {
        // Moves the combo up one step per correct find while objects remain: an empty bar starts
        // 2x, and a bar already draining while 2x is set moves to 3x, and so on to 6x, which stays
        // at 6x. A bar still at exactly 1, not yet drained by ComboByTime, matches no branch, so
        // two finds within the same frame step the combo only once. Example: a find at fill 0
        // gives 2x and fill 1; a find after it drains to 0.8 gives 3x and fill 1.
        if(numberOfHiddenObjects > 0)
        {
            if(combos.comboFull.fillAmount == 0)
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = true;
            }
            else if((combos.comboFull.fillAmount < 1) && (combos.combo2x))
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = false;
                combos.combo3x = true;
            }
            else if((combos.comboFull.fillAmount < 1) && (combos.combo3x))
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = false;
                combos.combo4x = true;
            }
            else if((combos.comboFull.fillAmount < 1) && (combos.combo4x))
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = false;
                combos.combo5x = true;
            }
            else if((combos.comboFull.fillAmount < 1) && (combos.combo5x))
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
            else if((combos.comboFull.fillAmount < 1) && (combos.combo6x))
            {
                combos.comboFull.fillAmount = 1;
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
                combos.combo6x = true;
            }
        }

        // The correct sound and the idle reset happen on every call, even when the combo does not
        // change.
        SoundManager.Instance.SoundCorrectPlay();
        hints.hintInactivityTime = 10.0f;
    }

    //deplete combo by time
    public void ComboByTime()
    {
        // Drains the bar by a third of a second's worth each call, scaled by Time.deltaTime, so
        // per-frame calls empty a full bar in 3 s. At 0 every multiplier clears, and the next
        // FillCombo then starts again at 2x.
        if(combos.combo2x)
        {
            combos.comboFull.fillAmount -= (1.0f/3) * Time.deltaTime; //1/3=0.33
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if(combos.combo3x)
        {
            combos.combo2x = false;
            combos.comboFull.fillAmount -= (1.0f/3) * Time.deltaTime; //1/3=0.33
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if(combos.combo4x)
        {
            combos.combo2x = combos.combo3x = false;
            combos.comboFull.fillAmount -= (1.0f/3) * Time.deltaTime; //1/3=0.33
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if(combos.combo5x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = false;
            combos.comboFull.fillAmount -= (1.0f/3) * Time.deltaTime; //1/3=0.33
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else if(combos.combo6x)
        {
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
            combos.comboFull.fillAmount -= (1.0f/3) * Time.deltaTime; //1/3=0.33
            if (combos.comboFull.fillAmount <= 0)
            {
                combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
            }
        }
        else
        {
            // With no multiplier active there is nothing to drain; the bar stays where it is.
            combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = false;
        }
    }

    //wrong answer --- add penalty
    public void WrongAnswer()
    {
        //reset timer, add to number of wrong answers and set bool of wrong answer -- if there are 5 wrong answers before the timer runs out then pause the game and display penaltyPause menu
        isWrongAnswer = true;
        // Each miss restarts the 2 s window, so five misses, each within 2 s of the one before,
        // trigger the penalty.
        timerForWrongAnswers = 2.0f; //every new wrong answer resets timer    
        if(timerForWrongAnswers >= 0)
        {
            numberOfWrongAnswers++;
        }

        // The ray's origin is the cursor's point on the camera's near plane; only x and y are
        // used, and the marker's z is set to 20.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Vector3 position = ray.origin;

        //get pooled wrong answer object and set position and rotation to clicked point
        GameObject wrongObject = WrongAnswerObjectPooler.instance.GetPooledObject();
        // With the pool empty the miss is still counted, but the marker, sound, combo reset and
        // hint reset are skipped.
        if(wrongObject == null)
        {
            return;
        }

        wrongObject.transform.position = new Vector3(position.x, position.y, 20.0f);
        // The marker copies this controller's rotation, not that of whatever was clicked.
        wrongObject.transform.rotation = transform.rotation;
        wrongObject.SetActive(true);

        //sound
        SoundManager.Instance.SoundWrongPlay();

        //reset combo
        ResetCombo();

        //disable the hint if on
        DisableHint();
    }

    //reset Wrong Answers
    public void ResetWrongAnswers()
    {
        // Only when misses are pending, it clears the count and window and hides every active miss
        // marker.
        if(numberOfWrongAnswers > 0)
        {
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;

            // Deactivating the markers returns them for the pooler's GetPooledObject to hand out
            // again.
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

    //pause game on five wrong answers
    public void PauseGameOnFiveWrongAnswers()
    {
        // The count and window are cleared first so the next frame does not trigger the penalty
        // again.
        if(numberOfWrongAnswers >= 5)
        {
            //reset Wrong Answers
            numberOfWrongAnswers = 0;
            timerForWrongAnswers = 0;
            isWrongAnswer = false;

            // PauseGame stops play, shows the banner and starts the pause menu's wait. Hiding the
            // pause menu straight after ends that wait at once, which turns off the game root, and
            // the penalty menu takes its place.
            PauseGame();
            if (menus.pauseMenu.activeSelf)
            {
                menus.pauseMenu.SetActive(false);
            }

            menuManager.ShowMenu(menus.penaltyPauseMenu);

            // Calls the penalty script's Start by message so its setup runs again each time the
            // menu opens.
            scripts.penaltyPauseMenuScript.SendMessage("Start");
        }
    }

    //reset combo
    public void ResetCombo()
    {
        // Clears every multiplier and empties the bar, so the next correct find starts again at
        // 2x.
        combos.combo2x = combos.combo3x = combos.combo4x = combos.combo5x = combos.combo6x = false;
        combos.comboFull.fillAmount = 0;
    }

    //HINT
    public void Hint()
    {
        // With no hint showing, an affordable hint deducts coinsForHint, saves the new total and
        // shows a marker, while a short balance opens the coin-video offer. The combo reset and
        // click sound below happen on every press, even when a hint is already showing.
        if(!hints.hintOn) //if hint not on
        {
            if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
            {
                GeneralSettings.coins -= GeneralSettings.coinsForHint;
                PlayerPrefs.SetInt("coins", GeneralSettings.coins);
                // Saves the coins straight away, so the cost is kept even if the level is left
                // before the hint runs out.
                PlayerPrefs.Save();

                //coins animation
                hints.lostCoinsAnimator.Play(hints.lostCoinsState, -1, 0f);

                //hint animation
                HintTheObject();
            }
            else
            {
                //you have not enough coins
                Debug.LogWarning("coins<: ");
                //do you want to buy more coins
                BuyCoins();
            }                
        }
        //disable combo
        ResetCombo();

        //sound
        SoundManager.Instance.SoundClickPlay();
    }

    //hint animation
    private void HintTheObject()
    {
        //get reference to hidden objects
        GameObject hiddenObjects = GameObject.Find("HiddenObjects");

        // Takes the first child of the "HiddenObjects" root whose collider is enabled, which is an
        // object EnableCollider made clickable. Each child must have a Collider2D.
        if(hiddenObjects != null)
        {
            //get first hidden object that is still clickable
            for (int childCount = hiddenObjects.transform.childCount, j = 0; j < childCount; j++)
            {
                if (hiddenObjects.transform.GetChild(j).collider2D.enabled)
                {
                    GameObject hintObject = HintObjectPooler.instance.GetPooledObject();
                    // With no free pooled marker, nothing changes: hintOn stays false and the
                    // button stays enabled.
                    if(hintObject == null)
                    {
                        return;
                    }

                    // Setting hintOn starts DisableHintAfterSeconds' 1.5 s countdown and halts the
                    // idle nag.
                    hints.hintOn = true;                  

                    //set the pos of the hintObject to pos of hidden object
                    hintObject.transform.position= new Vector3(hiddenObjects.transform.GetChild(j).transform.position.x, hiddenObjects.transform.GetChild(j).transform.position.y, 20.0f);
                    // The marker takes the hidden object's x, y and rotation, with z set to 20.
                    hintObject.transform.rotation = hiddenObjects.transform.GetChild(j).transform.rotation;
                    hintObject.SetActive(true);  

                    // The button is disabled only once the marker is actually active, so a marker
                    // under an inactive parent leaves it enabled.
                    if(hintObject.activeInHierarchy)
                    {
                        DisableBtnHint();
                    }

                    // Only one marker per hint; the search stops at the first clickable object.
                    break;
                }
            }
        }
        else
        {
            Debug.LogWarning("hiddenObjects is null: " + hiddenObjects);
        }
    }

    //hint disable
    public void DisableHint()
    {
        //disable hint
        hints.hintOn = false;
        // Restores both hint timers to their start values so the next hint and nag begin fresh.
        hints.hintDisableTime = 1.5f;
        hints.hintInactivityTime = 10.0f;
        
        //disable hint animation
        GameObject[] hintsArray = GameObject.FindGameObjectsWithTag("Hint");
        if(hintsArray != null)
        {
            for (int i = 0; i < hintsArray.Length; i++)
            {
                hintsArray[i].SetActive(false);
            }

            // Turns the button back on whatever the coin count is; the timed expiry path uses
            // CheckCoinsForHint instead.
            EnableBtnHint();
        }
        else
        {
            Debug.LogWarning("hintsArray is null: " + hintsArray);
        }
    }

    //check number of coins for hint
    private void CheckCoinsForHint()
    {
        // Turns the button on only if a hint is affordable and never turns it off.
        if(GeneralSettings.coins >= GeneralSettings.coinsForHint)
        {
            EnableBtnHint();
        }
    }

    //enable btnHint
    private void EnableBtnHint()
    {
        // With this off the button cannot be clicked; HintTheObject turns it off while a marker
        // shows.
        hints.btnHint.interactable = true;
    }

    //disable btnHint
    private void DisableBtnHint()
    {
        hints.btnHint.interactable = false;
    }

    //buy coins
    private void BuyCoins()
    {
        try
        {
            //hide game and show video for coins
            menuManager.ShowMenu(menus.videoForCoinsMenu);
            //Pause the game
            Variables.startGame = false;
            // The same flags as a pause, so Update idles and Escape would resume.
            Variables.pauseOn = true;
            // The clock stops at once; VideoForCoinsYes and VideoForCoinsNo start a new one.
            StopAllCoroutines();

            //disable games...
            if(GeneralSettings.world2CurrentLevel == 6) //small world
            {
                // Hides the active game root behind the video offer; the Yes and No handlers turn
                // it back on.
                switch (GeneralSettings.world2GameNumberInLevel[6])
                {
                    case 1:
                        if (games.game1.activeSelf)
                        {
                            games.game1.SetActive(false);
                        }
                        break;
                    case 2:
                        if (games.game2.activeSelf)
                        {
                            games.game2.SetActive(false);
                        }
                        break;
                    case 3:
                        if (games.game3.activeSelf)
                        {
                            games.game3.SetActive(false);
                        }
                        break;
                    case 4:
                        if (games.game4.activeSelf)
                        {
                            games.game4.SetActive(false);
                        }
                        break;
                    case 5:
                        if (games.game5.activeSelf)
                        {
                            games.game5.SetActive(false);
                        }
                        break;
                    case 6:
                        if (games.game6.activeSelf)
                        {
                            games.game6.SetActive(false);
                        }
                        break;
                }
            }
            else if(GeneralSettings.world2CurrentLevel == 7) //Time attack
            {
                switch (GeneralSettings.world2GameNumberInLevel[7])
                {
                    case 1:
                        if (games.gameTA.activeSelf)
                        {
                            games.gameTA.SetActive(false);
                        }
                        break;
                }
            }

            ResetCombo();

            // Clears any showing hint and re-enables the button before the offer screen.
            DisableHint();

            //music
            SoundManager.Instance.BackgroundMusicStop();
            SoundManager.Instance.BackgroundMenuMusicPlay();
            SoundManager.Instance.SoundClickPlay();
        }
        catch (UnityException ex)
        {
            // Only UnityException is caught, and it is logged; other exception types propagate.
            Debug.LogError("ex.Message: " + ex.Message);
        }
    }

    //vidoe for coins yes
    public void VideoForCoinsYes()
    {
        // Play resumes straight after the ad request; this method does not wait for the ad's
        // result.
        BannerAndInterstital.Instance.WatcUnityAdsVideoForCoins();

        //continue where you was
        Variables.startGame = true;
        // Clearing pauseOn before restarting the clock means an Escape now pauses again rather
        // than resuming.
        Variables.pauseOn = false;

        //enable games...
        if(GeneralSettings.world2CurrentLevel == 6) //small world
        {
            // Turns the game root back on and starts a new count-up clock, which continues from
            // the saved playTime.
            switch (GeneralSettings.world2GameNumberInLevel[6])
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
            }

            //then start Coroutines
            StartCoroutine(Playtimer());  
        }
        else if(GeneralSettings.world2CurrentLevel == 7) //Time attack
        {
            switch (GeneralSettings.world2GameNumberInLevel[7])
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {                        
                        games.gameTA.SetActive(true);
                    }
                    break;
            }

            //then start Coroutines
            StartCoroutine(CountdownTimer());
        }

        //sounds
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        // The gameplay menu is shown last, after the game root and clock are back.
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    //vidoe for coins no
    public void VideoForCoinsNo()
    {
        //continue where you was
        Variables.startGame = true;
        // Same resume as VideoForCoinsYes, without the ad request.
        Variables.pauseOn = false;

        //enable games...
        if(GeneralSettings.world2CurrentLevel == 6) //small world
        {
            // Turns the game root back on; Playtimer continues from the saved playTime.
            switch (GeneralSettings.world2GameNumberInLevel[6])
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
            }

            //then start Coroutines
            StartCoroutine(Playtimer());  
        }
        else if(GeneralSettings.world2CurrentLevel == 7) //Time attack
        {
            // The countdown continues from the remaining timeInt.
            switch (GeneralSettings.world2GameNumberInLevel[7]) 
            {
                case 1:
                    if (!games.gameTA.activeSelf)
                    {                        
                        games.gameTA.SetActive(true);
                    }
                    break;
            }

            //then start Coroutines
            StartCoroutine(CountdownTimer());
        }

        //sounds
        SoundManager.Instance.BackgroundMenuMusicStop();
        SoundManager.Instance.BackgroundMusicPlay();
        SoundManager.Instance.SoundClickPlay();
        SoundManager.Instance.SoundClickPlay();

        // The gameplay menu is shown last, after the game root and clock are back.
        menuManager.ShowMenu(menus.gamePlayMenu);
    }

    /// <summary>
    /// Converts a screen point to world space and casts a zero-length 2D ray, which hits any
    /// enabled collider overlapping that point. Only enabled colliders count, so hidden objects
    /// stay unclickable until EnableCollider turns them on. Example: a tap over an enabled Object_3
    /// returns "Object_3", and empty space returns an empty string.
    /// </summary>
    public string RaycastFunct2D(Vector3 v)
    {  
        Vector2 wp = Camera.main.ScreenToWorldPoint(v);

        RaycastHit2D hit = Physics2D.Raycast(wp, Vector2.zero);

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
