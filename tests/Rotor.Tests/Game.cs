using System.IO;
using Xunit;

// The game and the stand-in keep their state in statics, as Unity does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {
	
	// A fresh start of the app (scene 0) on a new PlayerPrefs file holding the given lines ("key\ti\tvalue").
	public static Host Start(params string[] prefs) {
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, prefs);
		return new Host(path, 480, 800);
	}
}
