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
		if (saved != null) File.WriteAllText(this.prefs, saved.Replace(", ", "\n"));
		System.Environment.SetEnvironmentVariable("PLAYERPREFS", this.prefs);
		Player.Start();
		World.output = log.Add;
		Wait(10);
	}

	// a returning player: the tutorial done, the first game played
	public static Session Returning(string more = "") {
		return new Session(null, "gameEx_05 1, tutorial 2, firstGame 2, ratedGame 1, gameScore 0, ratedGameTime 0" + more);
	}

	public void Wait(int frames) => Player.Run("wait " + frames);
	public void Tap(float x, float y) => Player.Run("tap " + x + " " + y);
	public List<string> Look() => Player.Look().ToList();
	public bool Shows(string name) => Look().Any(l => l.StartsWith("sprite " + name + " "));
	public float X(string name) => GameObject.Find(name).transform.position.x;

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
