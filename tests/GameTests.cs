/*
 * Drives the whole game through Session and asserts on three things: the lines the game prints
 * (sounds, music, ads, scores, links), Look's sprite and text lines, and the prefs file. Taps go
 * in as screen coordinates and time passes in frames. Most tests start from Session.Returning, so
 * the tutorial and first-run prefs are already done. Tests that open a second Session on the same
 * prefs path check what survives a restart. Lives are counted as how many of the UI sprites p1 to
 * p5 are on screen.
 */
using System.IO;
using System.Linq;
using Xunit;

public class GameTests {
	[Fact]
	public void StartLoadsTheTitleWithFirstRunDefaults() {
		var s = new Session();
		// Equal compares the arrays element by element, so the order in which the game first
		// writes these keys during Session's ten start-up frames is asserted too.
		Assert.Equal(new[] { "tutorial 1", "gameScore 0", "firstGame 2", "ratedGame 1", "ratedGameTime 0", "gameEx_05 1" }, File.ReadAllLines(s.prefs));
		Assert.Contains("LIFE", s.log);
		Assert.Equal("music: musicNature", s.log.Last(l => l.StartsWith("music")));
		Assert.True(s.Shows("gameName") && s.Shows("play_bt") && s.Shows("records_bt"));
	}

	[Fact]
	public void PlayBringsTheHeroTheCowAndFiveLives() {
		var s = Session.Returning();
		s.Tap(532, 374);
		// Look writes animation state and alpha before scale, so this prefix proves play_bt was
		// pressed, raised to 0.2 and shrunk to 0.95, with neither an animation state nor a fade.
		Assert.Contains(s.Look(), l => l.StartsWith("sprite play_bt -1.5 0.2 scale 0.95"));
		s.Wait(20);
		Assert.Contains("sound: click", s.log);
		Assert.False(s.Shows("gameName") || s.Shows("play_bt"));
		float x = s.X("Hero(Clone)");
		Assert.True(s.WaitFor("music: musicGame"));
		Assert.True(s.X("Hero(Clone)") > x);
		// The Cow prefab is built at x 20, so cowBody showing at 4 means the game has moved the
		// cow into place by the time the game music starts.
		Assert.Contains("sprite cowBody 4 -1.9", s.Look());
		Assert.Contains("text scoreText: 0", s.Look());
		Assert.Equal(5, s.Lives());
	}

	[Fact]
	public void TheTutorialRunsInTheFirstGameOnly() {
		var s = new Session();
		s.Tap(532, 374);
		s.Wait(20);
		Assert.False(s.Shows("Hero(Clone)"));
		Assert.True(s.WaitFor("music: musicGame"));
		Assert.True(s.Shows("Tutorial(Clone)"));
		// During the tutorial none of the life sprites p1 to p5 are shown, so Lives counts 0.
		Assert.Equal(0, s.Lives());
		// Five drops are missed here and no game over follows, which shows that a miss in the
		// tutorial costs nothing.
		for (int i = 0; i < 5; i++) Assert.True(s.WaitFor("sound: poopdrop"));
		Assert.DoesNotContain("sound: gameover", s.log);
		Assert.Equal("sound: to_shovel", s.Catch());
		s.Wait(1);
		Assert.False(s.Shows("Tutorial(Clone)"));
		Assert.Equal(5, s.Lives());
		// This Session reuses the same prefs file, so it starts from what the tutorial run saved.
		var again = new Session(s.prefs);
		again.Tap(532, 374);
		again.Wait(20);
		Assert.True(again.Shows("Hero(Clone)"));
		Assert.True(again.WaitFor("music: musicGame"));
		again.Wait(1);
		Assert.False(again.Shows("Tutorial(Clone)"));
		Assert.Equal(5, again.Lives());
	}

	[Fact]
	public void ATapOnTheRightRunsTheHeroFaster() {
		var s = Session.Returning();
		s.Play();
		float x0 = s.X("Hero(Clone)");
		s.Wait(1);
		float x1 = s.X("Hero(Clone)");
		s.Tap(1000, 360);
		Assert.Equal("sound: go", s.log.Last());
		// x1 - x0 is the hero's move over one plain frame; the move measured after the tap on the
		// right half has to beat it by more than 0.03.
		Assert.True(s.X("Hero(Clone)") - x1 > x1 - x0 + 0.03f);
	}

	[Fact]
	public void TheShovelCatchesAndAFourthOverloads() {
		var s = Session.Returning();
		s.Play();
		for (int i = 1; i <= 3; i++) Assert.Equal("sound: to_shovel", s.Catch());
		Assert.True(s.Shows("Poop3"));
		int lives = s.Lives();
		Assert.Equal("sound: overload", s.Catch());
		// An overload costs four lives, floored at zero. For example, 3 lives left before the
		// overload gives Max(-1, 0) = 0.
		Assert.Equal(System.Math.Max(lives - 4, 0), s.Lives());
		Assert.False(s.Shows("Poop3"));
		Assert.True(s.Shows("Poop3(Clone)"));
		// Look adds the sprite name when it differs from the object name, so field 4 of this line
		// is the y position.
		var text = s.Look().First(l => l.StartsWith("sprite TextM(Clone) typeText3"));
		s.Wait(20);
		Assert.True(float.Parse(s.Look().First(l => l.StartsWith("sprite TextM(Clone)")).Split(' ')[4]) > float.Parse(text.Split(' ')[4]));
		s.Wait(60);
		// Twenty more frames must lift the text, and after sixty more it has left the screen or
		// been hidden.
		Assert.False(s.Shows("TextM(Clone)"));
	}

	[Fact]
	public void AMissCostsALifeAndTheDropScrollsAway() {
		var s = Session.Returning();
		s.Play();
		Assert.True(s.WaitFor("sound: poopdrop"));
		// One missed drop takes the count from five lives to four.
		Assert.Equal(4, s.Lives());
		Assert.Contains(s.Look(), l => l.StartsWith("sprite Poop(Clone) ") && l.EndsWith(" DownGo"));
		float x = s.X("Poop(Clone)");
		// Drawn reads the sprite even when the drop is off screen, so up to 90 frames are waited
		// for it to switch to fly.
		for (int n = 0; n < 90 && s.Drawn("fly") == null; n++) s.Wait(1);
		Assert.Equal("fly", s.Drawn("fly"));
		Assert.True(s.X("Poop(Clone)") < x - 5);
	}

	[Fact]
	public void AThrowScoresWhenTheMateIsNearAndCostsALifeWhenNot() {
		var s = Session.Returning();
		s.CatchAndWaitForTheMate();
		// A tap on the left half throws. Here it comes right after the mate appears, so the mate
		// is still near.
		s.Tap(300, 360);
		Assert.Equal("sound: throw", s.log.Last());
		Assert.True(s.WaitFor("sound: yeah", 30));
		Assert.Contains("text scoreText: 500", s.Look());
		Assert.Equal("MatePoop3", s.Drawn("MatePoop3"));
		Assert.Equal("typeText1", s.Drawn("TextM(Clone)"));
		var far = Session.Returning();
		far.CatchAndWaitForTheMate();
		// Eighty more frames let the mate move on before the throw, so the same tap now misses.
		far.Wait(80);
		int lives = far.Lives();
		far.Tap(300, 360);
		Assert.True(far.WaitFor("sound: fail", 40));
		Assert.Equal(lives - 1, far.Lives());
		Assert.Contains("text scoreText: 0", far.Look());
		// A missed throw leaves a Poop2 clone on screen, and the floating text shows typeText2.
		Assert.Equal("Poop2", far.Drawn("Poop2(Clone)"));
		Assert.Equal("typeText2", far.Drawn("TextM(Clone)"));
	}

	[Fact]
	public void GameOverShowsTheTableAndKeepsANewBest() {
		var s = Session.Returning();
		s.CatchAndWaitForTheMate();
		s.Tap(300, 360);
		Assert.True(s.WaitFor("sound: gameover"));
		// The music must be stopped in the line just before the game over sound.
		Assert.Equal("stop: Music", s.log[s.log.IndexOf("sound: gameover") - 1]);
		Assert.Contains(s.Look(), l => l.StartsWith("sprite Hero(Clone) ") && l.EndsWith(" heroFall"));
		Assert.True(s.WaitFor("music: musicNature", 200));
		Assert.True(s.Shows("MateStand") && s.Shows("tab1") && s.Shows("newrecord") && s.Shows("play_bt"));
		Assert.Contains("text scoreTable: 500", s.Look());
		Assert.Contains("text bestScore: 500", s.Look());
		Assert.Contains("score: 500", s.log);
		Assert.Equal(500, s.Saved("gameScore"));
		// This tap on the table's records button must print the click and then the leaderboard
		// line with the 500 just scored, as the last three log lines.
		s.Tap(748, 101);
		s.Wait(1);
		Assert.Equal(new[] { "sound: click", "leaderboard:", "  LEADERBOARD_ID_PLACEHOLDER 500" }, s.log.TakeLast(3));
		var again = new Session(s.prefs);
		again.Play();
		Assert.True(again.WaitFor("sound: gameover") && again.WaitFor("music: musicNature", 200));
		Assert.Contains("text bestScore: 500", again.Look());
		// The second run scores nothing because every drop is missed, so the best of 500 comes
		// from the prefs and no new record is flagged.
		Assert.False(again.Shows("newrecord"));
	}

	[Fact]
	public void PlayAgainStartsANewRoundOnceTheAdIsOver() {
		var s = Session.Returning();
		s.Play();
		s.PlayAgain();
		float x = s.X("Hero(Clone)");
		s.Wait(25);
		Assert.Equal("ad: video", s.log.Single(l => l.StartsWith("ad: ")));
		Assert.True(s.Shows("gameAds"));
		// The hero keeps exactly the same x while the ad covers the screen, so the new round is
		// held until the ad ends.
		Assert.Equal(x, s.X("Hero(Clone)"));
		Assert.True(s.WaitFor("music: musicGame"));
		Assert.False(s.Shows("gameAds"));
		Assert.Contains("text scoreText: 0", s.Look());
		Assert.Equal(5, s.Lives());
		var unfilled = Session.Returning();
		// With no ad to fill, gameAds still shows for a while and no ad line is printed, yet the
		// round still starts afterwards.
		UnityEngine.Advertisements.Advertisement.fill = false;
		unfilled.Play();
		unfilled.PlayAgain();
		unfilled.Wait(200);
		Assert.True(unfilled.Shows("gameAds"));
		Assert.Equal(x, unfilled.X("Hero(Clone)"));
		Assert.True(unfilled.WaitFor("music: musicGame"));
		Assert.False(unfilled.Shows("gameAds"));
		Assert.DoesNotContain(unfilled.log, l => l.StartsWith("ad: "));
	}

	[Fact]
	public void TheRateDialogComesOnEveryThirdPlayAgainWithoutAnAdUntilRated() {
		// The prefs start with ratedGameTime 2. With that, the dialog stays hidden after the first
		// play again and shows after the second.
		var s = Session.Returning("gameScore 0, ratedGameTime 2");
		s.Play();
		s.PlayAgain();
		Assert.False(s.Shows("RateGame(Clone)"));
		s.PlayAgain();
		Assert.True(s.Shows("RateGame(Clone)"));
		float x = s.X("Hero(Clone)");
		s.Wait(30);
		Assert.Equal(x, s.X("Hero(Clone)"));
		// This tap chooses later. After that, three rounds pass without the dialog and it shows
		// again on the fourth.
		s.Tap(748, 252);
		s.Wait(1);
		Assert.False(s.Shows("RateGame(Clone)"));
		Assert.True(s.WaitFor("music: musicGame"));
		for (int i = 0; i < 3; i++) {
			s.PlayAgain();
			Assert.False(s.Shows("RateGame(Clone)"));
		}
		s.PlayAgain();
		Assert.True(s.Shows("RateGame(Clone)"));
		// This tap rates the game: it opens the market link and saves ratedGame 2, and the dialog
		// does not show in any of the next four rounds.
		s.Tap(532, 252);
		s.Wait(1);
		Assert.Contains("open: market://details?id=YOUR_APP_ID", s.log);
		Assert.Equal(2, s.Saved("ratedGame"));
		Assert.False(s.Shows("RateGame(Clone)"));
		for (int i = 0; i < 4; i++) {
			s.PlayAgain();
			Assert.False(s.Shows("RateGame(Clone)"));
		}
	}

	[Fact]
	public void TheCowChangesSpeedAndTheBackgroundScrolls() {
		var s = new Session();
		s.Play();
		// The cow's Animator speed is read straight from the object each frame, and at least three
		// different values must appear within 2000 frames.
		var body = UnityEngine.GameObject.Find("cowBody").GetComponent<UnityEngine.Animator>();
		var speeds = new System.Collections.Generic.HashSet<float>();
		float last = s.X("bg1_1");
		bool wrapped = false;
		for (int n = 0; n < 2000; n++) {
			s.Wait(1);
			speeds.Add(body.speed);
			// bg1_1 normally scrolls left, so any frame where its x grows means it has wrapped
			// back to the right.
			wrapped |= s.X("bg1_1") > last;
			last = s.X("bg1_1");
		}
		Assert.True(speeds.Count > 2);
		Assert.True(wrapped);
	}

	[Fact]
	public void TheMenuFadesTheGrassOutOverTenSeconds() {
		var s = new Session();
		s.Wait(140);
		// bg1_1 has no Animator, so field 5 is the alpha value; about half alpha is expected after
		// 150 frames in all, counting Session's ten.
		float alpha = float.Parse(s.Look().First(l => l.StartsWith("sprite bg1_1 ")).Split(' ')[5]);
		Assert.InRange(alpha, 0.45f, 0.55f);
		s.Wait(160);
		// Look lists only sprites with alpha above zero, so alpha 0 here means a value below 0.005
		// that Num rounds to 0.
		Assert.Contains("sprite bg1_1 0 -4.11 alpha 0", s.Look());
	}
}
