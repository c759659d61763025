/*
 * Checks the timing and scoring rules behind the jobs: the countdown and its sounds, combo
 * multipliers and their drain, slot refills, wrong-tap penalties, hint length, escape toggling and
 * font swaps. Each test builds its own started level through Play and moves time only with wait
 * commands. Most run once per controller; the countdown test runs on every countdown level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, on every controller.
/// </summary>
public class RuleTests
{
	[Theory, MemberData(nameof(Play.Countdowns), MemberType = typeof(Play))]
	public void CountdownShowsThirtyThenTicksTheClockSoundOnTheLastFiveAndEndsAtZero(int world, int level)
	{
		Play p = Play.Started(world, level);
		// A countdown level starts at 00:30.
		Assert.Equal("00:30", p.Clock);
		p.Run("wait 25");
		Assert.Equal("00:05", p.Clock);
		// The tick sound is still silent at 00:05 and starts at 00:04, the last five seconds.
		Assert.False(p.Sound.clock.isPlaying);
		p.Run("wait 1");
		Assert.Equal("00:04", p.Clock);
		Assert.True(p.Sound.clock.isPlaying);
		p.Run("wait 4");
		Assert.Equal("00:00", p.Clock);
		// At 00:00 the tick is still playing and the end sound has not started; one second later
		// the tick stops and the end sound plays.
		Assert.False(p.Sound.clockEnd.isPlaying);
		p.Run("wait 1");
		Assert.Equal("00:00", p.Clock);
		Assert.False(p.Sound.clock.isPlaying);
		Assert.True(p.Sound.clockEnd.isPlaying);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void ComboClimbsToSixAndStays(int world, int level)
	{
		// Eight listed objects keep six finds from running out of names.
		Play p = Play.Started(world, level, count: 8);
		// Each find scores 10 times the flag raised by the find before, starting at 1x: 10, 20,
		// 30, 40, 50, 60, summed to 10, 30, 60, 100, 150, 210.
		int[] scores = { 10, 30, 60, 100, 150, 210 };
		for (int i = 0; i < 6; ++i)
		{
			p.Run("tap " + (i + 1));
			// Exactly one flag is set after each find: 2x after the first, up to 6x after the
			// fifth, and it stays at 6x after the sixth.
			Assert.Equal(Enumerable.Range(0, 5).Select(k => k == System.Math.Min(i, 4)), p.Combo);
			Assert.Equal(scores[i], p.Score);
		}
		Assert.Equal(1f, p.Fill);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void ComboDrainsInThreeSecondsAndRestartsAtTwo(int world, int level)
	{
		Play p = Play.Started(world, level);
		p.Run("tap 1");
		p.Run("tap 2");
		// Two finds set 3x, and the bar drains over 3 seconds: at 2.9 seconds the flag holds with
		// the bar between 0.01 and 0.1, and by 3.1 seconds every flag is clear and the bar is at
		// 0.
		p.Run("wait 2.9");
		Assert.True(p.Combo[1]);
		Assert.InRange(p.Fill, 0.01f, 0.1f);
		p.Run("wait 0.2");
		Assert.DoesNotContain(true, p.Combo);
		Assert.Equal(0f, p.Fill);
		p.Run("tap 3");
		// After a full drain the next find starts over at 2x.
		Assert.Equal(new[] { true, false, false, false, false }, p.Combo);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void AddScoreMultipliesByTheFirstSetFlagIntoItsWorldsSum(int world, int level)
	{
		Play p = Play.Started(world, level);
		GeneralSettings.pointsSum = GeneralSettings.world2PointsSum = 7;
		// With 3x and 5x both set, 10 points count as 30, so the first set flag in 2x to 6x order
		// wins; the other world's sum must keep its 7.
		p.controller.combos.combo3x = true;
		p.controller.combos.combo5x = true;
		p.controller.AddScore(10);
		Assert.Equal(30, p.Score);
		Assert.Equal(7, world == 1 ? GeneralSettings.world2PointsSum : GeneralSettings.pointsSum);
		p.controller.ResetCombo();
		// After ResetCombo no flag is set, so 10 counts once: 30 + 10 = 40.
		p.controller.AddScore(10);
		Assert.Equal(40, p.Score);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void FoundSlotTakesTheNextNameAndEmptiesWhenNoneAreLeft(int world, int level)
	{
		Play p = Play.Started(world, level);
		string fifth = p.session.scene.levelScript.listed["Object_5"];
		// Five listed, so the find in slot 3 takes the one unshown name, Object_5's, and plays the
		// item animation.
		p.Run("tap 3");
		Assert.Equal(fifth, p.Text("item3text"));
		Assert.True(p["item3AnimHolder"].GetComponent<Animation>().IsPlaying("ItemsAnimation"));
		// No names are left, so slot 1 empties and plays the disappear animation while slot 3
		// keeps its name.
		p.Run("tap 1");
		Assert.Equal("", p.Text("item1text"));
		Assert.True(p["item1AnimHolder"].GetComponent<Animation>().IsPlaying("ItemsDisapearAnimation"));
		Assert.Equal(fifth, p.Text("item3text"));
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void FiveQuickWrongTapsOpenThePenaltyUntilItsCountdownEnds(int world, int level)
	{
		Play p = Play.Started(world, level);
		// Wrong taps 1.9 seconds apart keep adding up, so the fifth opens the penalty menu rather
		// than the pause menu.
		for (int i = 0; i < 4; ++i)
		{
			p.Run("tap 0");
			p.Run("wait 1.9");
		}
		p.Run("tap 0");
		Assert.True(p["penaltyPauseMenu"].activeSelf);
		Assert.False(p["pauseMenu"].activeSelf);
		Assert.False(Variables.startGame);
		// The penalty lasts about 3 seconds: it is still open at 2.9 seconds and closed at 3.1,
		// with game, menu and music restored.
		p.Run("wait 2.9");
		Assert.True(p["penaltyPauseMenu"].activeSelf);
		Assert.False(p.Game.activeSelf);
		Assert.True(p.Sound.backgroundMenuMusic.isPlaying);
		p.Run("wait 0.2");
		Assert.False(p["penaltyPauseMenu"].activeSelf);
		Assert.True(p["gamePlayMenu"].activeSelf);
		Assert.True(Variables.startGame);
		Assert.True(p.Game.activeSelf);
		Assert.True(p.Sound.backgroundMusic.isPlaying);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void WrongTapsMoreThanTwoSecondsApartDoNotAddUp(int world, int level)
	{
		Play p = Play.Started(world, level);
		// A gap of 2.1 seconds clears the count each time, so five wrong taps never open the
		// penalty and the count ends at 0.
		for (int i = 0; i < 5; ++i)
		{
			p.Run("tap 0");
			p.Run("wait 2.1");
		}
		Assert.False(p["penaltyPauseMenu"].activeSelf);
		Assert.True(Variables.startGame);
		Assert.Equal(0, (int)p.controller.numberOfWrongAnswers);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void HintAfterAWrongTapLastsAsLong(int world, int level)
	{
		Play p = Play.Started(world, level);
		// A wrong tap just before the hint must not shorten it: the marker still stays 5 seconds
		// on LevelFour and 1.5 seconds elsewhere.
		p.Run("tap 0");
		p.Run("hint");
		float shows = Scene.ControllerType(world, level) == typeof(GameControllerLevelFour) ? 5f : 1.5f;
		p.Run("wait " + (shows - 0.1f));
		Assert.Single(p.Shown("Hint"));
		p.Run("wait 0.2");
		Assert.Empty(p.Shown("Hint"));
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void EscapePausesARunningLevelAndResumesAPausedOne(int world, int level)
	{
		Play p = Play.Started(world, level);
		// The first escape pauses and the second starts resuming; the third comes while the pause
		// menu is closing.
		p.Run("escape");
		Assert.True(p["pauseMenu"].activeSelf);
		Assert.True(Variables.pauseOn);
		p.Run("escape");
		Assert.False(p["pauseMenu"].activeSelf);
		// Pressed again while the pause menu is still closing.
		p.Run("escape");
		p.Run("wait 0.1");
		Assert.True(Variables.startGame);
		Assert.False(Variables.pauseOn);
		// Only one clock may run after this: 3.5 seconds on, it shows 3 seconds of play.
		p.Run("wait 3.5");
		Assert.Equal(p.Countdown ? "00:27" : "00:03", p.Clock);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void SwitchingBackFromThaiRestoresTheFontsAndAnOtherFontFallsBackToTheFirst(int world, int level)
	{
		Play p = new Play(world, level, language: "th");
		Text other = p["pauseTitle"].GetComponent<Text>();
		// A font in neither list: switching to English gives it normal font 0, while timeText and
		// item1text get the normal fonts of their own index.
		other.font = new Font("Other");
		p.Run("language en");
		Font[] normal = p.session.scene.normalFonts;
		Assert.Equal(new[] { normal[0], normal[1], normal[0] }, new[] { "timeText", "item1text", "pauseTitle" }.Select(t => p[t].GetComponent<Text>().font));

		other.font = new Font("Other");
		// From Thai, an unknown font falls back to Thai font 0; item4text takes Thai font 1, as
		// item1text does.
		p.Run("language th");
		Assert.Equal(p.session.scene.thaiFonts[0], other.font);
		Assert.Equal(p.session.scene.thaiFonts[1], p["item4text"].GetComponent<Text>().font);
	}

	[Theory, MemberData(nameof(Play.Controllers), MemberType = typeof(Play))]
	public void ResetWrongAnswersClearsTheCountAndHidesTheMarkers(int world, int level)
	{
		Play p = Play.Started(world, level);
		p.Run("tap 0");
		// Two wrong taps in quick succession leave two markers, and ResetWrongAnswers must hide
		// both and zero the count.
		p.Run("tap 0");
		Assert.Equal(2, p.Shown("WrongAnswer").Length);
		p.controller.ResetWrongAnswers();
		Assert.Empty(p.Shown("WrongAnswer"));
		Assert.Equal(0, (int)p.controller.numberOfWrongAnswers);
	}
}
