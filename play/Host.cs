using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/**
 * The host's part of Unity: the screen, the PlayerPrefs file, loading the numbered scenes and running frames,
 * driven by typed commands (screen coordinates from the top left, as in OnGUI). Run returns what it printed.
 */
public class Host {
	
	/// <summary>
	/// Collects everything printed since the last Run, including scene loads and the "quit" seen
	/// during frames. Run returns it and then empties it.
	/// </summary>
	readonly StringBuilder output = new StringBuilder();
	int scene;
	
	public bool Quit { get; private set; }
	
	public Host(string prefsFile, int width, int height) {
		// These statics outlive a Host, so each new Host resets them to match a fresh app start.
		HUDManager.Paused = false; // a fresh start of the app: the game's and the engine's statics as they start
		Engine.QuitRequested = false;
		Engine.SetScreen(width, height);
		Engine.PrefsFile = prefsFile;
		// Scene changes made by the game go through Load too, so they are printed and the current
		// scene number stays right.
		Engine.SceneLoader = Load;
		// Scene 0 is built here, so the first Run output starts with "scene 0".
		Load(0);
	}
	
	void Load(int n) {
		// The old scene's objects are destroyed before the new one is built, so the two never
		// exist together.
		Engine.DestroyAll();
		Scenes.Build(n);
		scene = n;
		output.AppendLine("scene " + n);
	}
	
	/**
	 * tap X Y | touch X Y SECONDS | touch2 X Y SECONDS | wait SECONDS | back | screen | quit
	 */
	public string Run(string commandLine) {
		// Runs of spaces and tabs count as one separator. A blank line runs no command but still
		// returns and clears any pending output.
		string[] a = commandLine.Split(new char[] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length > 0) {
			// Argument counts and numbers are checked before any branch, so At, FrameCount and
			// Number never index past the array or fail to parse.
			if (!HasNumbers(a)) {
				output.AppendLine("bad command: " + commandLine);
			}
			else if (a[0] == "tap") {
				Engine.Tap(At(a));
				Frames(1);
			}
			else if (a[0] == "touch" || a[0] == "touch2") {
				Vector2 p = At(a);
				// touch2 puts two touches on the same point.
				Engine.Touches = a[0] == "touch" ? new Vector2[] {p} : new Vector2[] {p, p};
				// A touch is held for at least one frame, even when SECONDS rounds to zero frames.
				Frames(Math.Max(1, FrameCount(a[3])));
				// Touches are cleared afterwards so a held touch never carries into the next
				// command.
				Engine.Touches = new Vector2[0];
			}
			else if (a[0] == "wait") {
				Frames(FrameCount(a[1]));
			}
			else if (a[0] == "back") {
				Engine.Back();
				Frames(1);
			}
			else if (a[0] == "screen") {
				PrintScreen();
			}
			else if (a[0] == "quit") {
				Quit = true;
			}
			else {
				output.AppendLine("unknown command: " + commandLine);
			}
		}
		string s = output.ToString();
		output.Clear();
		return s;
	}
	
	// The numbers the command takes are there
	static bool HasNumbers(string[] a) {
		// Commands that take no numbers, including unknown ones, need 0 arguments and pass this
		// check. Extra arguments are ignored.
		int n = a[0] == "tap" ? 2 : a[0] == "touch" || a[0] == "touch2" ? 3 : a[0] == "wait" ? 1 : 0;
		float f;
		for (int i = 1; i <= n; i++) {
			// These styles and culture match what float.Parse in Number accepts, so every value
			// that passes here also parses there.
			if (i >= a.Length || !float.TryParse(a[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out f)) {
				return false;
			}
		}
		return true;
	}
	
	static Vector2 At(string[] a) {
		// Command y is measured from the top, and the engine's from the bottom. With height 480, y
		// 30 becomes 450.
		return new Vector2(Number(a[1]), Screen.height - Number(a[2]));
	}
	
	static float Number(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
	
	static int FrameCount(string seconds) {
		// Seconds are rounded to whole frames. If FrameSeconds were 0.02, "wait 0.5" would run 25
		// frames.
		return (int)Math.Round(Number(seconds) / Engine.FrameSeconds);
	}
	
	void Frames(int n) {
		// Stops at once after a quit, so the remaining frames are skipped.
		for (int i = 0; i < n && !Quit; i++) {
			Engine.Frame();
			if (Engine.QuitRequested) {
				Quit = true;
				output.AppendLine("quit");
			}
		}
	}
	
	void PrintScreen() {
		foreach (DrawnItem d in Engine.Drawn) {
			Rect r = d.Rect;
			string at = string.Format(CultureInfo.InvariantCulture, "{0:0},{1:0} {2:0}x{3:0}", r.x, r.y, r.width, r.height);
			// Sizes are rounded to whole numbers. Label text is always quoted, while other kinds
			// add their text only when it is not empty.
			output.AppendLine(d.Kind == "label" ? "label " + at + " \"" + d.Text + "\"" : d.Kind + " " + at + (string.IsNullOrEmpty(d.Text) ? "" : " " + d.Text));
		}
		// The status line always comes last in a screen dump.
		SpaceShipControl ship = SpaceShipControl.Current;
		output.AppendLine(string.Format(CultureInfo.InvariantCulture,
			"scene {0} menu {1} level {2} lives {3} shields {4:0} hull {5:0} weapons {6}/{7} credits {8}",
			scene, HUDManager.Current.CurrMenu, GameController.Current.CurrLevel, ship.Lives, ship.Shields, ship.Hull,
			ship.currMainWeaponLevel, ship.GetWeaponInUse(), ship.credits));
	}
}
