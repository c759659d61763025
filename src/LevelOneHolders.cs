/*
 * Holder classes for GameControllerLevelOne's fields. Scene's constructor gives each one a new
 * instance and fills every field whose name matches a scene object: a GameObject field gets the
 * object, a component field gets the object's component. Bools, ints and floats keep their
 * defaults.
 */
using UnityEngine;
using UnityEngine.UI;

// What GameControllerLevelOne is wired with in the scene.
[System.Serializable]
public class Scripts
{
	public PenaltyPauseMenu penaltyPauseMenuScript;
}

[System.Serializable]
public class Items
{
	public GameObject item1AnimHolder, item2AnimHolder, item3AnimHolder, item4AnimHolder;
	public Text item1text, item2text, item3text, item4text;
}

[System.Serializable]
public class Combos
{
	public Image comboFull;
	/// <summary>
	/// Status takes the first true flag as the combo multiplier.
	/// </summary>
	public bool combo2x, combo3x, combo4x, combo5x, combo6x;
}

[System.Serializable]
public class Games
{
	public GameObject game1, game2, game3, game4, game5, game6;
}

[System.Serializable]
public class Menus
{
	public GameObject gamePlayMenu, pauseMenu, highScoreMenu, penaltyPauseMenu, videoForCoinsMenu;
}

[System.Serializable]
public class Hint
{
	public GameObject buttonHintAnimHolder;
	public Button btnHint;
	public bool hintOn;
	public float hintDisableTime, hintInactivityTime;
	public Animator lostCoinsAnimator;
	public int buyCoinsState, lostCoinsState;
}

[System.Serializable]
public class Bingo
{
	public int bingoStateHash;
}
