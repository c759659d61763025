/*
 * Builds one level's scene in code and starts it. The constructor resets the host, records world,
 * level and game number in GeneralSettings, then creates the camera, menus, game panels, interface
 * objects, poolers, sound manager, ad object, level script and controller, registering each object
 * by name in objects through Add. Wire then reads that dictionary to fill the controller's fields
 * by their names, so every object has to be added before the controller is wired. The controller's
 * object stays inactive until wiring and its font and script links are done, and a closing
 * zero-length frame runs every Start.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level's scene built in code, as Unity's scene file would hold it, with the controller wired
/// and started.
/// </summary>
public class Scene
{
	static readonly Type[] world1 = { typeof(GameControllerLevelOne), typeof(GameControllerLevelTwo), typeof(GameControllerLevelThree), typeof(GameControllerLevelFour), typeof(GameControllerLevelFive) };
	static readonly Type[] world2 = { typeof(GameControllerLevelSix), typeof(GameControllerLevelSeven), typeof(GameControllerLevelEight), typeof(GameControllerLevelNine), typeof(GameControllerLevelTen) };
	public static readonly string[] Menus = { "gamePlayMenu", "pauseMenu", "highScoreMenu", "penaltyPauseMenu", "videoForCoinsMenu" };
	public static readonly string[] Games = { "game1", "game2", "game3", "game4", "game5", "game6", "gameTA" };

	/// <summary>The scene's objects by the names of the fields they are wired to.</summary>
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	public readonly Font[] normalFonts = { new Font("Normal0"), new Font("Normal1"), new Font("Normal2") };
	public readonly Font[] thaiFonts = { new Font("Thai0"), new Font("Thai1"), new Font("Thai2") };
	public readonly bool countdown;
	public readonly LevelScript levelScript;
	public readonly dynamic controller;

	/// <summary>The controller of this world's level pair: levels 0, 1-2, 3-4, ... in world 1.</summary>
	public static Type ControllerType(int world, int level)
	{
		// World 1 uses (level + 1) / 2, so level 0 stands alone and then 1-2, 3-4 up to 7-8 share
		// a controller; world 2 uses level / 2, pairing 0-1 up to 8-9. Example: world 1 level 4
		// gives 5 / 2 = 2 and world 2 level 4 gives 2, both the third controller.
		return world == 1 ? world1[(level + 1) / 2] : world2[level / 2];
	}

	public Scene(int world, int level, int game)
	{
		Host.NewScene();
		Variables.startGame = Variables.pauseOn = false;
		// The second level of each pair counts down: levels 2, 4, 6 and 8 in world 1, where level
		// 0 stands alone, and the odd levels 1 to 9 in world 2.
		countdown = world == 1 ? level > 0 && level % 2 == 0 : level % 2 == 1;
		// A countdown level always records game 1; any other level records the requested game.
		int gameNumber = countdown ? 1 : game;
		GeneralSettings.currentWorld = world;
		if (world == 1)
		{
			// The array lengths, 9 and 10, match the level ranges 0-8 and 0-9 that Program
			// accepts.
			GeneralSettings.currentLevel = level;
			GeneralSettings.gameNumberInLevel[level] = gameNumber;
		}
		else
		{
			GeneralSettings.world2CurrentLevel = level;
			GeneralSettings.world2GameNumberInLevel[level] = gameNumber;
		}

		GameObject camera = new GameObject("Main Camera");
		// The stub's Camera.main finds the camera by this tag, and Session.ScreenPoint depends on
		// it.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();

		foreach (string menu in Menus)
			Add(menu);
		objects["pauseMenu"].AddComponent<Animator>();
		objects["videoForCoinsMenu"].AddComponent<CoinsForVideo>();
		// The alias keys let fields named coinsForVideo and penaltyPauseMenuScript be wired to the
		// menu objects, where Wire finds or adds the component of the field's type.
		objects["coinsForVideo"] = objects["videoForCoinsMenu"];
		objects["penaltyPauseMenuScript"] = objects["penaltyPauseMenu"];

		foreach (string name in Games)
		{
			// Level one's scene has no countdown game.
			if (ControllerType(world, level).GetField("games").FieldType.GetField(name) == null)
				continue;
			// Add keeps only the first object of each name, so objects["HiddenObjects"] and
			// objects["Object_n"] refer to the first panel built.
			GameObject hiddenObjects = Add("HiddenObjects", Add(name));
			for (int n = 1; n <= 42; ++n)
			{
				GameObject o = Add("Object_" + n, hiddenObjects);
				o.transform.position = Spot(n);
				// The stub's Physics2D.Raycast skips disabled boxes, so a slot takes no tap until
				// its collider is enabled.
				o.AddComponent<BoxCollider2D>().enabled = false;
			}
		}

		// These names match the fields of the Items and Hint holders, so Wire finds the Text,
		// Animation, Button and Animator components added here.
		Text timeText = Add("timeText", objects["gamePlayMenu"]).AddComponent<Text>();
		timeText.font = normalFonts[0];
		for (int i = 1; i <= 4; ++i)
		{
			Text slot = Add("item" + i + "text", objects["gamePlayMenu"]).AddComponent<Text>();
			slot.font = normalFonts[1];
			Add("item" + i + "AnimHolder", objects["gamePlayMenu"]).AddComponent<Animation>();
		}
		Add("pauseTitle", objects["pauseMenu"]).AddComponent<Text>().font = normalFonts[2];
		Add("comboFull", objects["gamePlayMenu"]).AddComponent<Image>();
		GameObject hintButton = Add("buttonHintAnimHolder", objects["gamePlayMenu"]);
		hintButton.AddComponent<Animation>();
		Add("btnHint", hintButton).AddComponent<Button>();
		Add("lostCoinsAnimator", objects["gamePlayMenu"]).AddComponent<Animator>();

		AddPooler<WrongAnswerObjectPooler>("WrongAnswer", 10);
		AddPooler<HintObjectPooler>("Hint", 1);
		Add("menuManager").AddComponent<MenuManager>();
		// Every public AudioSource field gets a child object named after it, with its own source,
		// while the sound object stays inactive. The object is activated only once all sources are
		// in place.
		GameObject sounds = new GameObject("SoundManager");
		sounds.SetActive(false);
		SoundManager soundManager = sounds.AddComponent<SoundManager>();
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
			if (f.FieldType == typeof(AudioSource))
				f.SetValue(soundManager, Add(f.Name, sounds).AddComponent<AudioSource>());
		sounds.SetActive(true);
		new GameObject("BannerAndInterstital").AddComponent<BannerAndInterstital>();

		levelScript = new GameObject("LevelScript").AddComponent<LevelScript>();
		GameObject controllerObject = new GameObject("GameController");
		controllerObject.SetActive(false);
		controller = controllerObject.AddComponent(ControllerType(world, level));
		// A field whose type comes from the game's assembly and is not a component is treated as a
		// holder such as Items or Combos. It gets a new instance whose own fields are wired one by
		// one, and every other field is wired directly.
		foreach (FieldInfo f in controller.GetType().GetFields())
			if (f.FieldType.Assembly == typeof(GeneralSettings).Assembly && !typeof(Component).IsAssignableFrom(f.FieldType))
			{
				object holder = Activator.CreateInstance(f.FieldType);
				foreach (FieldInfo g in f.FieldType.GetFields())
					Wire(holder, g);
				f.SetValue(controller, holder);
			}
			else
				Wire(controller, f);
		controller.normalFonts = normalFonts;
		controller.thaiFonts = thaiFonts;
		// The penalty menu sends ResumeGame to this object. GetComponent needs the
		// PenaltyPauseMenu that Wire found or added for a penaltyPauseMenuScript field.
		objects["penaltyPauseMenu"].GetComponent<PenaltyPauseMenu>().gameController = controllerObject;
		levelScript.controller = controller;
		controllerObject.SetActive(true);
		// Unity's first frame: every script's Start.
		Host.RunFrame(0f);
	}

	/// <summary>Where Object_n stands: seven columns of six rows.</summary>
	public static Vector3 Spot(int n)
	{
		// Seven columns 2 units apart, from x = -6 to 6, and six rows 1.5 apart, from y = -3.75 to
		// 3.75, filled row by row from the bottom. Example: n = 9 gives column 8 % 7 = 1 and row 8
		// / 7 = 1, so (-4, -2.25); n = 42 gives (6, 3.75).
		return new Vector3(-6f + 2f * ((n - 1) % 7), -3.75f + 1.5f * ((n - 1) / 7), 0f);
	}

	GameObject Add(string name, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		// A later object of the same name never replaces the first, but it is still returned and
		// parented.
		if (!objects.ContainsKey(name))
			objects[name] = o;
		return o;
	}

	void AddPooler<T>(string tag, int amount) where T : ObjectPooler
	{
		// The marker is an inactive template carrying the pool's tag. The pooler's object is
		// active, so its Start in the first frame makes amount copies.
		GameObject marker = new GameObject(tag + "Marker");
		marker.tag = tag;
		marker.SetActive(false);
		T pooler = new GameObject(typeof(T).Name).AddComponent<T>();
		pooler.pooledObject = marker;
		pooler.pooledAmount = amount;
	}

	// Sets a field to the scene object of its name, or to that object's component of its type.
	void Wire(object owner, FieldInfo f)
	{
		GameObject o;
		if (!objects.TryGetValue(f.Name, out o))
			return;
		// A GameObject field gets the object itself, and a component field gets the object's
		// component of that type, added if missing. Fields of other types, and fields with no
		// object of their name, keep their value.
		if (f.FieldType == typeof(GameObject))
			f.SetValue(owner, o);
		else if (typeof(Component).IsAssignableFrom(f.FieldType))
			f.SetValue(owner, o.GetComponent(f.FieldType) ?? o.AddComponent(f.FieldType));
	}
}
