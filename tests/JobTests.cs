/*
 * Drives each level through Play's text commands and checks what the player would see: which game
 * and menus are active, slot texts, the clock, sounds, coins and saved prefs. Each test starts
 * from a new Play, which clears PlayerPrefs and makes a new Session. Time passes only through wait
 * commands, whose seconds sit just before or just after each expected change. Theories over
 * Play.Levels run on all 19 levels, and those over Play.Controllers run once per controller.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, on every controller that runs it.
/// </summary>
public class JobTests
{
	[Theory, MemberData(nameof(Play.Levels), MemberType = typeof(Play))]
	public void LevelStartsWithItsGameAndTheGameplayMenuAfterADelay(int world, int level)
	{
		Play p = new Play(world, level);

		// Only the games this scene holds are checked, and just one may be active: the one
		// Play.Game picks, gameTA on countdown levels and game2 on the others.
		Assert.Equal(new[] { p.Game.name }, Scene.Games.Where(g => p.session.scene.objects.ContainsKey(g) && p[g].activeSelf));
		// The reached level is saved under a key for each world: "level" in world 1 and
		// "world2Level" in world 2.
		Assert.Equal(level, PlayerPrefs.GetInt(world == 1 ? "level" : "world2Level"));
		Assert.True(p.Sound.backgroundMusic.isPlaying);
		Assert.DoesNotContain(Scene.Menus, m => p[m].activeSelf);
		// The gameplay menu must appear between 1.2 and 1.3 seconds after the start, which is why
		// Play.Started waits 1.3.
		p.Run("wait 1.2");
		Assert.False(p["gamePlayMenu"].activeSelf);
		p.Run("wait 0.1");
		Assert.True(p["gamePlayMenu"].activeSelf);
		Assert.True(Variables.startGame);
	}

	[Theory, MemberData(nameof(Play.Levels), MemberType = typeof(Play))]
	public void ClockCountsUpOrDown(int world, int level)
	{
		Play p = Play.Started(world, level);
		p.Run("wait 3");
		// Three seconds after the game starts, a countdown from 30 shows 00:27 and a count-up
		// clock shows 00:03.
		Assert.Equal(p.Countdown ? "00:27" : "00:03", p.Clock);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void FindingAnObjectListsTheNextAndScores(int world, int level)
	{
		Play p = Play.Started(world, level);
		// With five objects listed, finding Object_2 frees slot 2, and the fifth name moves into
		// it, so the slots read 1, 5, 3, 4.
		p.Run("tap 2");

		Assert.Equal(0, (int)p.controller.hiddenObjectsDictionary.Count);
		Assert.Equal(new[] { "1", "5", "3", "4" }, Enumerable.Range(1, 4).Select(i => SlotNumber(p, i)));
		// The newly listed Object_5 becomes tappable and the found Object_2 stops being tappable.
		Assert.True(p.Object(5).collider2D.enabled);
		Assert.False(p.Object(2).collider2D.enabled);
		// The first find scores 10 with no multiplier, then raises the 2x flag for the next find.
		Assert.Equal(10, p.Score);
		Assert.Equal(new[] { true, false, false, false, false }, p.Combo);
		Assert.Equal(4, (int)p.controller.numberOfHiddenObjects);
	}

	// The Object_N of the name that a slot shows, or "".
	static string SlotNumber(Play p, int slot)
	{
		string text = p.Text("item" + slot + "text");
		return text.Length == 0 ? "" : p.session.scene.levelScript.listed.First(e => e.Value == text).Key.Substring(7);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void TapLookupNamesOnlyAnEnabledObjectUnderThePoint(int world, int level)
	{
		Play p = Play.Started(world, level);

		// Object_6 lies beyond the five listed objects, so no name is expected at its spot, nor at
		// screen point (10,10).
		Assert.Equal("Object_3", (string)p.controller.RaycastFunct2D(Session.ScreenPoint(Scene.Spot(3))));
		Assert.Equal("", (string)p.controller.RaycastFunct2D(Session.ScreenPoint(Scene.Spot(6))));
		Assert.Equal("", (string)p.controller.RaycastFunct2D(new Vector3(10, 10, 0)));
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void WrongTapMarksTheSpotAndResetsComboAndHint(int world, int level)
	{
		Play p = Play.Started(world, level);
		// A find, then a hint, then a wrong tap: the wrong tap must undo both the combo and the
		// hint.
		p.Run("tap 1");
		p.Run("hint");
		p.Run("tap 0");

		GameObject marker = Assert.Single(p.Shown("WrongAnswer"));
		Vector3 spot = Camera.main.ScreenToWorldPoint(new Vector3(10, 10, 0));
		// x and y must match the world point of screen point (10,10), while z is expected to be 20
		// and not the converted depth.
		Assert.Equal(new[] { spot.x, spot.y, 20f }, new[] { marker.transform.position.x, marker.transform.position.y, marker.transform.position.z });
		Assert.True(p.Sound.soundWrong.isPlaying);
		Assert.Equal(1, (int)p.controller.numberOfWrongAnswers);
		Assert.Equal(0f, p.Fill);
		Assert.DoesNotContain(true, p.Combo);
		Assert.Empty(p.Shown("Hint"));
		Assert.False((bool)p.controller.hints.hintOn);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void HintTakesCoinsAndMarksTheFirstListedObjectForAWhile(int world, int level)
	{
		Play p = Play.Started(world, level);
		// The button is taken before the hint so its interactable flag can be watched while the
		// hint shows and after it ends.
		Button button = p["btnHint"].GetComponent<Button>();
		// Ten idle seconds start the hint button's animation and the inactivity sound.
		p.Run("wait 10");
		Assert.True(p["buttonHintAnimHolder"].GetComponent<Animation>().isPlaying);
		Assert.True(p.Sound.soundHintInactivity.isPlaying);
		p.Run("hint");

		// A hint costs 10 of the 100 starting coins, and the new total is saved to prefs at once.
		Assert.Equal(90, GeneralSettings.coins);
		Assert.Equal(90, PlayerPrefs.GetInt("coins"));
		GameObject marker = Assert.Single(p.Shown("Hint"));
		Assert.Equal(Scene.Spot(1).x, marker.transform.position.x);
		Assert.Equal(Scene.Spot(1).y, marker.transform.position.y);
		Assert.False(button.interactable);
		// The hint marker stays 5 seconds on LevelFour's controller and 1.5 seconds on the others,
		// so the check falls 0.1 second on each side of that end.
		float shows = Scene.ControllerType(world, level) == typeof(GameControllerLevelFour) ? 5f : 1.5f;
		p.Run("wait " + (shows - 0.1f));
		Assert.Single(p.Shown("Hint"));
		p.Run("wait 0.2");
		Assert.Empty(p.Shown("Hint"));
		Assert.True(button.interactable);
	}

	[Theory, MemberData(nameof(Play.Levels), MemberType = typeof(Play))]
	public void VideoForCoinsYesCreditsCoinsAndResumes(int world, int level)
	{
		// Five coins are fewer than a hint's 10, so the hint opens the video offer instead and
		// stops the game.
		Play p = Play.Started(world, level, coins: 5);
		p.Run("hint");
		Assert.True(p["videoForCoinsMenu"].activeSelf);
		Assert.False(p.Game.activeSelf);
		Assert.False(Variables.startGame);

		p.Run("yes");
		// Yes credits 30 coins: 5 + 30 = 35, saved to prefs as well.
		Assert.Equal(35, GeneralSettings.coins);
		Assert.Equal(35, PlayerPrefs.GetInt("coins"));
		AssertPlays(p);
	}

	[Theory, MemberData(nameof(Play.Levels), MemberType = typeof(Play))]
	public void VideoForCoinsNoResumes(int world, int level)
	{
		Play p = Play.Started(world, level, coins: 5);
		p.Run("hint");
		p.Run("no");
		Assert.Equal(5, GeneralSettings.coins);
		AssertPlays(p);
	}

	/// <summary>
	/// Common check after the offer closes: play resumes, the clock moves within 1.1 seconds, and
	/// after 3.5 seconds in all it shows 3 seconds of play.
	/// </summary>
	static void AssertPlays(Play p)
	{
		Assert.True(p["gamePlayMenu"].activeSelf);
		Assert.False(p["videoForCoinsMenu"].activeSelf);
		Assert.True(p.Game.activeSelf);
		Assert.True(Variables.startGame);
		Assert.True(p.Sound.backgroundMusic.isPlaying);
		string clock = p.Clock;
		p.Run("wait 1.1");
		Assert.NotEqual(clock, p.Clock);
		// Answered at once: the clock that ran before the offer must not tick beside the new one.
		p.Run("wait 2.4");
		Assert.Equal(p.Countdown ? "00:27" : "00:03", p.Clock);
	}

	[Theory, MemberData(nameof(Play.Levels), MemberType = typeof(Play))]
	public void PauseStopsTheGameAndResumeRestartsIt(int world, int level)
	{
		Play p = Play.Started(world, level);
		// Pause raises the banner and stops the game at once, but the game view stays until the
		// pause animation ends, about a second later.
		p.Run("pause");
		Assert.True(p["pauseMenu"].activeSelf);
		Assert.True(Advertisement.bannerShown);
		Assert.False(Variables.startGame);
		Assert.True(p.Game.activeSelf);
		p.Run("wait 1.1");
		Assert.False(p.Game.activeSelf);
		Assert.True(p.Sound.backgroundMenuMusic.isPlaying);
		string clock = p.Clock;
		// The clock must not change while paused, even over 3 seconds.
		p.Run("wait 3");
		Assert.Equal(clock, p.Clock);

		// Resume hides the banner and shows the game at once, but gameplay and the clock restart
		// only about a second later.
		p.Run("resume");
		Assert.False(Advertisement.bannerShown);
		Assert.True(p.Game.activeSelf);
		Assert.True(p["gamePlayMenu"].activeSelf);
		Assert.False(p["pauseMenu"].activeSelf);
		p.Run("wait 1.1");
		Assert.True(Variables.startGame);
		Assert.NotEqual(clock, p.Clock);
	}

	[Theory, MemberData(nameof(Play.Levels), MemberType = typeof(Play))]
	public void ResumeBeforeOrAsThePauseAnimationEndsRunsOneClock(int world, int level)
	{
		Play p = Play.Started(world, level);
		p.Run("pause");
		// Resuming halfway through the pause animation must still leave a single clock: 3.5
		// seconds later it shows 3 seconds, not more.
		p.Run("wait 0.5");
		p.Run("resume");
		p.Run("wait 3.5");
		Assert.Equal(p.Countdown ? "00:27" : "00:03", p.Clock);

		// Resumed in the frame where the pause animation has just played to its end.
		p.Run("pause");
		// 1.02 seconds lands in the frame where the pause animation finishes, and within 0.1
		// second of resume, play must be back with its music.
		p.Run("wait 1.02");
		p.Run("resume");
		p.Run("wait 0.1");
		Assert.True(p.Game.activeSelf);
		Assert.True(Variables.startGame);
		Assert.True(p.Sound.backgroundMusic.isPlaying);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void ThaiSwapsEachFontByIndexAndAdjustsTheText(int world, int level)
	{
		Play p = new Play(world, level, language: "th");
		Font[] thai = p.session.scene.thaiFonts;
		// Each Text takes the Thai font of the same index as its normal font: timeText index 0,
		// item1text index 1, pauseTitle index 2.
		Assert.Equal(new[] { thai[0], thai[1], thai[2] }, new[] { "timeText", "item1text", "pauseTitle" }.Select(t => p[t].GetComponent<Text>().font));

		// Switching to English first makes the switch back to Thai adjust the new title text.
		p.Run("language en");
		Text title = p["pauseTitle"].GetComponent<Text>();
		title.text = "\u0E1B\u0E48\u0E32";
		p.Run("language th");
		Assert.Equal(thai[2], title.font);
		// Adjust treats U+0E1B as a tall consonant, and the tone mark U+0E48 after it has no upper
		// vowel before it and no sara am after it. It therefore becomes U+0E48 - U+0E48 + U+F705 =
		// U+F705.
		Assert.Equal("\u0E1B\uF705\u0E32", title.text);
	}

	[Fact]
	public void ParticleSortLayerSortsAndPlaysTheNamedSystems()
	{
		Session s = new Session(1, 0, 1);
		Assert.Equal("particle Smoke: layer Particles, not playing", s.Run("particle Smoke"));
		Assert.Equal("particle Particle SystemLVL_1 1: layer Particles, playing", s.Run("particle Particle SystemLVL_1 1"));
		Assert.Equal("particle CvetanjeCvecaParticleSystem 1: layer Background, playing", s.Run("particle CvetanjeCvecaParticleSystem 1 awake"));

		// A legacy emitter without a ParticleSystem.
		GameObject legacy = new GameObject("Particle SystemLVL_1 1");
		legacy.SetActive(false);
		legacy.AddComponent<ParticleEmitter>();
		legacy.AddComponent<Renderer>();
		legacy.AddComponent<ParticleSortLayer>();
		legacy.SetActive(true);
		Host.RunFrame(0f);
		// With no ParticleSystem, sorting has to go through the emitter's Renderer, checked after
		// Host.RunFrame(0f).
		Assert.Equal("Particles", legacy.GetComponent<Renderer>().sortingLayerName);
	}

	[Fact]
	public void CoinsWinAnimEventHidesTheWholeDisplay()
	{
		// The coinswin command must report the whole coin-win display hidden.
		Assert.Equal("coin-win display hidden", new Session(1, 0, 1).Run("coinswin"));
	}
}
