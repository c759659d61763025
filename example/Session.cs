/*
 * Plays a level from text commands. Run splits a line into a command and the rest as its argument.
 * Coins, language, start, particle and coinswin work without a scene, every other command needs
 * the Scene that start builds, and each start replaces it with a fresh one. Commands act through
 * the dynamic controller or by running host frames of FrameLength. Status then reads the scene
 * back into one line: texts, score, combo, coins, hint, shown menus, banner, sounds and markers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for one level: takes a command a line and tells what the level then shows.
/// </summary>
public class Session
{
	public const string Usage = "usage: coins N | language th|en | start | objects NAME=N, ... | wait S | tap N | hint | pause | resume | yes | no | escape | particle NAME [awake] | coinswin";
	/// <summary>
	/// Host.Run rounds seconds to a count of frames of this length, so wait 1 runs 50 frames.
	/// </summary>
	const float FrameLength = 0.02f;
	readonly int world, level, game;
	public Scene scene;

	public Session(int world, int level, int game)
	{
		this.world = world;
		this.level = level;
		this.game = game;
	}

	public string Run(string line)
	{
		// The line splits into at most two parts at the first space, so the argument keeps its
		// inner spaces, as in objects key=3, cup=7.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string argument = words.Length > 1 ? words[1].Trim() : "";
		int number;
		float seconds;
		// Shared by coins and tap; a negative number counts as not a number.
		bool isNumber = int.TryParse(argument, out number) && number >= 0;
		switch (command)
		{
		case "coins":
			if (!isNumber)
				return Usage;
			GeneralSettings.coins = number;
			PlayerPrefs.SetInt("coins", number);
			return "coins " + number;
		case "language":
			if (argument != "th" && argument != "en")
				return Usage;
			// Stored with a leading underscore, as "_th" or "_en", the form HelperClass compares
			// against.
			PlayerPrefs.SetString("choosenLanguage", "_" + argument);
			if (scene != null)
				scene.controller.ChangeFontForThai();
			return "language " + argument;
		case "start":
			// Scene's constructor clears the host, which drops the previous scene's objects and
			// pending calls.
			scene = new Scene(world, level, game);
			return Status();
		case "particle":
			return argument.Length > 0 ? Particle(argument) : Usage;
		case "coinswin":
			return CoinsWin();
		}
		if (scene == null)
			return "not started: " + Usage;
		dynamic controller = scene.controller;
		switch (command)
		{
		case "objects":
			if (!List(argument))
				return Usage;
			break;
		case "wait":
			// The invariant culture makes 0.5 parse the same way in every locale.
			if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
				return Usage;
			Host.Run(seconds, FrameLength);
			break;
		case "tap":
			// Tap 0 is a miss. With the stub camera's defaults, pixel (10, 10) maps to about
			// (-7.9, -4.9), outside every 1 by 1 slot box; the nearest box spans x from -6.5 to
			// -5.5. Taps 1 to 42 aim at the centre of Object_N.
			if (!isNumber || number > 42)
				return Usage;
			scene.levelScript.Tap(number == 0 ? new Vector3(10, 10, 0) : ScreenPoint(Scene.Spot(number)));
			// One frame lets LevelScript.Update consume the tap, and the host clears input at the
			// frame's end.
			Host.RunFrame(FrameLength);
			break;
		case "escape":
			Input.SetKeyUp(KeyCode.Escape);
			// The key release lasts exactly this one frame.
			Host.RunFrame(FrameLength);
			break;
		// These commands call the controller directly and run no frame.
		case "hint": controller.Hint(); break;
		case "pause": controller.PauseGame(); break;
		case "resume": controller.ResumeGame(); break;
		case "yes": controller.VideoForCoinsYes(); break;
		case "no": controller.VideoForCoinsNo(); break;
		default: return Usage;
		}
		return Status();
	}

	// NAME=N, NAME=N, ...: the list as the level's game script fills it, and its first four names shown.
	bool List(string argument)
	{
		// Example: "key=3, cup=7" gives listed Object_3 to key and Object_7 to cup, names key to
		// key and cup to cup, and a count of 2. A name given twice collapses into one entry, so
		// the count is of distinct names; a slot given twice keeps its last name.
		Dictionary<string, string> names = new Dictionary<string, string>();
		scene.levelScript.listed.Clear();
		foreach (string entry in argument.Split(','))
		{
			// LastIndexOf lets a name itself hold '='. An at below 1 refuses an entry with no name
			// or no '=', and int.TryParse accepts spaces around the number.
			int at = entry.LastIndexOf('=');
			int n;
			if (at < 1 || !int.TryParse(entry.Substring(at + 1), out n) || n < 1 || n > 42)
				return false;
			string name = entry.Substring(0, at).Trim();
			names[name] = name;
			scene.levelScript.listed["Object_" + n] = name;
		}
		scene.controller.hiddenObjectsDictionary = names;
		scene.controller.numberOfHiddenObjects = names.Count;
		// Called four times, as many times as the scene has list slots.
		for (int i = 0; i < 4; ++i)
			scene.controller.ChangeObjectInList("", "");
		return true;
	}

	public static Vector3 ScreenPoint(Vector3 world)
	{
		Camera camera = Camera.main;
		// With the stub camera's defaults this is 1000 / (2 * 5) = 100 pixels per unit, so Spot(1)
		// = (-6, -3.75) maps to (800 - 600, 500 - 375) = (200, 125). For x and y this inverts
		// Camera.ScreenToWorldPoint.
		float pixelsPerUnit = camera.pixelHeight / (2 * camera.orthographicSize);
		return new Vector3(camera.pixelWidth / 2f + (world.x - camera.transform.position.x) * pixelsPerUnit,
			camera.pixelHeight / 2f + (world.y - camera.transform.position.y) * pixelsPerUnit, 0);
	}

	string Particle(string argument)
	{
		string[] words = argument.Split(' ');
		// A trailing "awake" word turns on playOnAwake and is cut from the name, so "sparks awake"
		// names the object sparks. The word "awake" alone is taken as a name.
		bool awake = words.Length > 1 && words[words.Length - 1] == "awake";
		GameObject o = new GameObject(awake ? argument.Substring(0, argument.Length - 5).Trim() : argument);
		// The object stays inactive until all its components are added. The zero-length frame then
		// runs Start without advancing time.
		o.SetActive(false);
		ParticleSystem particles = o.AddComponent<ParticleSystem>();
		particles.playOnAwake = awake;
		o.AddComponent<Renderer>();
		o.AddComponent<ParticleSortLayer>();
		o.SetActive(true);
		Host.RunFrame(0f);
		return "particle " + o.name + ": layer " + o.GetComponent<Renderer>().sortingLayerName + ", " + (particles.isPlaying ? "playing" : "not playing");
	}

	string CoinsWin()
	{
		GameObject display = new GameObject("CoinsWin");
		GameObject animation = new GameObject("CoinsWinAnimation");
		animation.transform.parent = display.transform;
		animation.AddComponent<CoinsWinAnimEvent>();
		// The clip's last frame sends its event.
		animation.SendMessage("DisableCoinsWinGO");
		// The status reports whether the parent display is still active after the event.
		return "coin-win display " + (display.activeSelf ? "shows" : "hidden");
	}

	public string Status()
	{
		dynamic c = scene.controller;
		Func<string, Text> text = name => scene.objects[name].GetComponent<Text>();
		// Each slot is bracketed, so an empty slot shows as [].
		string slots = string.Join(" ", Enumerable.Range(1, 4).Select(i => "[" + text("item" + i + "text").text + "]"));
		int score = world == 1 ? GeneralSettings.pointsSum : GeneralSettings.world2PointsSum;
		bool[] flags = { c.combos.combo2x, c.combos.combo3x, c.combos.combo4x, c.combos.combo5x, c.combos.combo6x };
		// The first true flag wins. With none true, IndexOf gives -1 and so 1x; with combo4x alone
		// it gives index 2 and so 4x.
		int multiplier = Array.IndexOf(flags, true) + 2;
		// activeSelf counts a panel by its own flag, even when a parent is hidden.
		string shows = string.Join(" ", Scene.Menus.Concat(Scene.Games).Where(n => scene.objects.ContainsKey(n) && scene.objects[n].activeSelf));
		SoundManager sound = SoundManager.Instance;
		// Game music is reported over menu music when both play, and the clock's end over its
		// ticking.
		string music = sound.backgroundMusic.isPlaying ? "game" : sound.backgroundMenuMusic.isPlaying ? "menu" : "none";
		string clock = sound.clockEnd.isPlaying ? "end" : sound.clock.isPlaying ? "ticking" : "off";
		GameObject[] hints = GameObject.FindGameObjectsWithTag("Hint");
		GameObject hiddenObjects = GameObject.Find("HiddenObjects");
		string hintAt = "-";
		if (hints.Length > 0 && hiddenObjects != null)
			for (int i = 0; i < hiddenObjects.transform.childCount; ++i)
			{
				Vector3 p = hiddenObjects.transform.GetChild(i).position;
				// Only exact x and y equality matches, so the hint marker has to sit at the
				// object's own position. With no hint or no match, hint at stays "-".
				if (p.x == hints[0].transform.position.x && p.y == hints[0].transform.position.y)
					hintAt = hiddenObjects.transform.GetChild(i).name;
			}
		// The invariant culture prints the fill with a dot, as 0.50. The dynamic values are cast
		// to float and int so the format gets typed arguments.
		return string.Format(CultureInfo.InvariantCulture,
			"clock {0} | slots {1} | score {2} | combo {3} {4:0.00} | coins {5} | hint {6}, button {7} | shows {8} | banner {9} | music {10}, clock {11} | wrong {12}, markers {13} | hint at {14}",
			text("timeText").text, slots, score, multiplier > 1 ? multiplier + "x" : "1x", (float)c.combos.comboFull.fillAmount,
			GeneralSettings.coins, c.hints.hintOn ? "on" : "off", c.hints.btnHint.interactable ? "on" : "off",
			shows, Advertisement.bannerShown ? "shown" : "hidden", music, clock,
			(int)c.numberOfWrongAnswers, GameObject.FindGameObjectsWithTag("WrongAnswer").Length, hintAt);
	}
}
