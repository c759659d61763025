/*
 * Builds one level for a test: clears PlayerPrefs, makes a Session, sets coins and language,
 * starts the level, then lists its first objects. Tests then read the scene through the indexer
 * and the helper properties. The controller is dynamic, so tests reach fields of whichever
 * GameController type the level uses. Test parallelization is turned off because PlayerPrefs,
 * GeneralSettings, Variables and GameObject.all are static and shared by every test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a level through the example's session, from a fresh scene and fresh settings.
/// </summary>
public class Play
{
	// Each controller's first eight hidden objects, as its EnableCollider names them.
	static readonly Dictionary<string, string> names = new Dictionary<string, string>
	{
		{ "GameControllerLevelOne", "Pirate Flag=1, UFO=2, Eagle=3, Bow=4, Monkey=5, Umbrella=6, Record=7, Broom=8" },
		{ "GameControllerLevelTwo", "Elephant=1, Rugby Ball=2, Speaker=3, Vase=4, Spear=5, Gramophone=6, Work Bag=7, Microphone=8" },
		{ "GameControllerLevelThree", "Handbag=1, Pumpkin=2, Baby Carriage=3, Bell=4, Bat=5, Keys=6, Hand Fan=7, Paddle=8" },
		{ "GameControllerLevelFour", "Clock=1, Grapes=2, Jukebox=3, TV=4, Teddy Bear=5, Rugby Ball=6, Walkie Talkie=7, Rope=8" },
		{ "GameControllerLevelFive", "Crow=1, Horse=2, Tiger=3, Paintbrush=4, Gloves=5, Teddy Bear=6, Electric Guitar=7, Newspeper=8" },
		{ "GameControllerLevelSix", "Watering Can=1, Butterfly=2, Ship=3, Nest=4, Jam Jar=5, Pineapple=6, Spider=7, Kiwi=8" },
		{ "GameControllerLevelSeven", "Grapes=1, Nest=2, Angel=3, Target=4, Dolphin=5, Triangle=6, Parrot=7, Handsaw=8" },
		{ "GameControllerLevelEight", "Dreamcatcher=1, Mask=2, Telephone=3, Owl=4, Pipe=5, Bee=6, Bullets=7, Music Notes=8" },
		{ "GameControllerLevelNine", "Moon=1, Monkey=2, Owls=3, Frog=4, Microscope=5, Shoe=6, Pine Cones=7, Iron=8" },
		{ "GameControllerLevelTen", "Pinecone=1, Playing Card=2, Nest=3, Binoculars=4, Bottle=5, Padlock=6, Shoe=7, Key=8" },
	};

	/// <summary>Every level of both worlds.</summary>
	public static IEnumerable<object[]> Levels()
	{
		// World 1 has levels 0 to 8 and world 2 has levels 0 to 9: 19 cases.
		return Enumerable.Range(0, 9).Select(l => new object[] { 1, l }).Concat(Enumerable.Range(0, 10).Select(l => new object[] { 2, l }));
	}

	/// <summary>One level of each controller: the first of its pair.</summary>
	public static IEnumerable<object[]> Controllers()
	{
		// Ten cases, one per level pair: world 1 levels 0, 1, 3, 5, 7 and world 2 levels 0, 2, 4,
		// 6, 8.
		return new[] { 0, 1, 3, 5, 7 }.Select(l => new object[] { 1, l }).Concat(new[] { 0, 2, 4, 6, 8 }.Select(l => new object[] { 2, l }));
	}

	/// <summary>Every countdown level.</summary>
	public static IEnumerable<object[]> Countdowns()
	{
		// Countdown levels are the even ones from 2 in world 1 and the odd ones in world 2: nine
		// cases.
		return new[] { 2, 4, 6, 8 }.Select(l => new object[] { 1, l }).Concat(new[] { 1, 3, 5, 7, 9 }.Select(l => new object[] { 2, l }));
	}

	public readonly Session session;
	public readonly int world, level;

	/// <summary>Starts the level with its first objects listed (count objects, 8 at most), not yet played.</summary>
	public Play(int world, int level, int coins = 100, string language = "en", int game = 2, int count = 5)
	{
		this.world = world;
		this.level = level;
		// Clearing prefs before the Session is made keeps coins and levels saved by an earlier
		// test from leaking in.
		PlayerPrefs.DeleteAll();
		session = new Session(world, level, game);
		// Coins and language are set before start, so the level starts with them.
		Run("coins " + coins);
		Run("language " + language);
		Run("start");
		string list = names[Scene.ControllerType(world, level).Name];
		// Takes the first count entries of the controller's list. For LevelOne with count 5 that
		// is "Pirate Flag=1" to " Monkey=5", each after the first keeping its leading space. A
		// count above 8 still gives only the 8 entries.
		Run("objects " + string.Join(",", list.Split(',').Take(count)));
	}

	/// <summary>Starts the level and waits for StartGame.</summary>
	public static Play Started(int world, int level, int coins = 100, int count = 5)
	{
		Play play = new Play(world, level, coins, count: count);
		// The gameplay menu appears between 1.2 and 1.3 seconds after the start.
		play.Run("wait 1.3");
		return play;
	}

	public string Run(string command)
	{
		string line = session.Run(command);
		// A reply containing "usage" means the session did not accept the command, so the test
		// fails there.
		Assert.DoesNotContain("usage", line);
		return line;
	}

	public dynamic controller { get { return session.scene.controller; } }
	public GameObject this[string name] { get { return session.scene.objects[name]; } }
	public string Text(string name) { return this[name].GetComponent<Text>().text; }
	public string Clock { get { return Text("timeText"); } }
	public bool Countdown { get { return session.scene.countdown; } }
	/// <summary>
	/// Countdown levels play in gameTA and the others in game2.
	/// </summary>
	public GameObject Game { get { return this[Countdown ? "gameTA" : "game2"]; } }
	/// <summary>
	/// Each world keeps its own points sum.
	/// </summary>
	public int Score { get { return world == 1 ? GeneralSettings.pointsSum : GeneralSettings.world2PointsSum; } }
	public SoundManager Sound { get { return SoundManager.Instance; } }

	/// <summary>Object_n of the game that shows.</summary>
	public GameObject Object(int n) { return GameObject.Find("HiddenObjects").transform.GetChild(n - 1).gameObject; }

	/// <summary>
	/// Tag lookup counts only active objects, so hidden markers are left out.
	/// </summary>
	public GameObject[] Shown(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	/// <summary>The multiplier flags 2x..6x.</summary>
	public bool[] Combo
	{
		// Indexes 0 to 4 hold the 2x to 6x flags.
		get { dynamic c = controller.combos; return new bool[] { c.combo2x, c.combo3x, c.combo4x, c.combo5x, c.combo6x }; }
	}

	public float Fill { get { return controller.combos.comboFull.fillAmount; } }
}
