using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The game and the stand-in keep their state in statics, as Unity does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	
	// A fresh start of the app (scene 0) on a new PlayerPrefs file holding the given lines ("key\ti\tvalue").
	public static Host Start(params string[] prefs) {
		// A new file for each start, so no prefs carry over between tests.
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, prefs);
		return new Host(path, 480, 800);
	}
	
	// PLAY on the main menu loads the reached level (its waves last the given seconds before the boss) and it starts
	public static Host Play(int level, float levelTime, params string[] prefs) {
		// langPicked 0 skips the language menu, and gameRuns 1 makes PLAY load the reached level.
		// The caller's lines follow these.
		List<string> lines = new List<string> {"langPicked\ti\t0", "gameRuns\ti\t1", "reachedLevel\ti\t" + level};
		lines.AddRange(prefs);
		Host host = Start(lines.ToArray());
		host.Run("wait 0.2");
		// PLAY loads level n as scene n + 1.
		Assert.Contains("scene " + (level + 1), host.Run("tap 100 228"));
		// Set as soon as the scene loads, before the level has run its time.
		GameController.Current.levelTime = levelTime;
		Until(host, 5f, s => MothershipFactory.Current != null && MothershipFactory.Current.Activated && SpaceShipControl.Current.Activated);
		return host;
	}
	
	// The command repeats until the condition holds (at most the given game seconds); returns what the host printed meanwhile
	public static string Until(Host host, float seconds, Func<string, bool> done, string command = "wait 0.02") {
		// The step is the command's last word: "touch 240 700 0.1" steps 0.1 s.
		float step = float.Parse(command.Substring(command.LastIndexOf(' ') + 1), CultureInfo.InvariantCulture);
		string printed = "";
		// `done` is checked before each command, so no command runs if it already holds.
		for (float t = 0f; t < seconds && !done(printed); t += step) {
			printed += host.Run(command);
		}
		Assert.True(done(printed), "not within " + seconds + " s: " + printed);
		return printed;
	}
	
	// Taps the centre of the label showing the text
	public static string TapLabel(Host host, string text) {
		foreach (DrawnItem d in Engine.Drawn) {
			if (d.Kind == "label" && d.Text == text) {
				return host.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", d.Rect.x + d.Rect.width / 2f, d.Rect.y + d.Rect.height / 2f));
			}
		}
		// Thrown when no label with that text is drawn.
		throw new Exception("no label " + text);
	}
}
