using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// one start of the game in the player, with its own saved prefs, and what it printed
public class Session {
	public readonly List<string> log = new List<string>();
	public readonly string prefs;

	public Session(string prefs = null, string saved = null) {
		this.prefs = prefs ?? Path.GetTempFileName();
		// Each "key value" pair goes on its own line, the layout that Saved reads back.
		if (saved != null) File.WriteAllText(this.prefs, saved.Replace(", ", "\n"));
		// Set before Player.Start, so whatever the new start reads from PLAYERPREFS names this
		// session's file and no other session's.
		System.Environment.SetEnvironmentVariable("PLAYERPREFS", this.prefs);
		Player.Start();
		// Assigned after Player.Start, which puts the statics it loaded back to their first values
		// and would undo an earlier assignment.
		World.output = log.Add;
		// Ten frames let the title scene load, so a test sees the first-run prefs and title
		// sprites as soon as the constructor returns.
		Wait(10);
	}

	// a returning player: the tutorial done, the first game played
	public static Session Returning(string saved = "gameScore 0, ratedGameTime 0") {
		return new Session(null, "gameEx_05 1, tutorial 2, firstGame 2, ratedGame 1, " + saved);
	}

	/// <summary>
	/// The trailing space keeps "ratedGame" from matching the "ratedGameTime" line.
	/// </summary>
	public int Saved(string key) => int.Parse(File.ReadAllLines(prefs).First(l => l.StartsWith(key + " ")).Split(' ')[1]);
	public int Lives() => new[] { "p1", "p2", "p3", "p4", "p5" }.Count(Shows);

	public void Play() {
		Tap(532, 374);
		Assert.True(WaitFor("music: musicGame"));
	}

	// taps on the right half to hold the hero under the cow until it catches; the sound of the catch
	public string Catch() {
		int from = log.Count;
		float last = X("Hero(Clone)");
		for (int n = 0; n < 3000; n++) {
			// Only lines printed since this call count, so a sound from an earlier catch is not
			// taken again.
			var caught = log.Skip(from).FirstOrDefault(l => l == "sound: to_shovel" || l == "sound: overload");
			if (caught != null) return caught;
			float x = X("Hero(Clone)");
			// Looks four frames ahead at the last frame's speed and taps only while that point
			// stays left of 1.27. For example, x 1.0 after 0.95 gives 1.2, so it taps.
			if (x + 4 * (x - last) < 1.27f) Tap(1000, 360);
			else Wait(1);
			last = x;
		}
		// Null after 3000 frames without a catch, so an assert on the sound fails instead of
		// hanging.
		return null;
	}

	public void CatchAndWaitForTheMate() {
		Play();
		Assert.Equal("sound: to_shovel", Catch());
		Assert.True(WaitFor("sound: matego"));
	}

	// with no input the drops are missed until the game is over; then the table, and play again
	public void PlayAgain() {
		Assert.True(WaitFor("sound: gameover") && WaitFor("music: musicNature", 200));
		Tap(532, 101);
		Wait(1);
	}

	public void Wait(int frames) => Player.Run("wait " + frames);
	public void Tap(float x, float y) => Player.Run("tap " + x + " " + y);
	public List<string> Look() => Player.Look().ToList();
	public bool Shows(string name) => Look().Any(l => l.StartsWith("sprite " + name + " "));
	public float X(string name) => GameObject.Find(name).transform.position.x;
	// the sprite that the named object draws, on screen or off
	public string Drawn(string name) => GameObject.Find(name)?.GetComponent<SpriteRenderer>() is { enabled: true } r ? r.sprite?.name : null;

	// runs frames until the line is printed; false when it is not printed within the frames
	public bool WaitFor(string line, int frames = 3000) {
		int from = log.Count;
		for (int n = 0; n < frames; n++) {
			if (log.Skip(from).Contains(line)) return true;
			Wait(1);
		}
		return false;
	}
}
