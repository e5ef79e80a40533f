// Stand-in for Unity's engine (not the real engine): Time, Screen, Input, PlayerPrefs, Application; values come from the host (Engine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public sealed class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public sealed class Screen {
		public static int width { get; internal set; } = 480;
		public static int height { get; internal set; } = 800;
	}

	public struct Touch {
		readonly Vector2 pos;
		internal Touch(Vector2 p) { pos = p; }
		public Vector2 position { get { return pos; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// A phone: fingers only (no mouse buttons); the first finger moves the mouse position. The input settings' virtual
	// buttons: "Fire1" is held while a finger is down, "Fire2" while two are.
	public sealed class Input {
		public static Touch[] touches { get { return (Touch[])Engine.frameTouches.Clone(); } }
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		/// <summary>
		/// Any name other than "Fire2" is read as a one-finger button here, unlike Unity, which
		/// throws for a button that is not set up in the input settings.
		/// </summary>
		public static bool GetButton(string buttonName) { return Engine.frameTouches.Length >= (buttonName == "Fire2" ? 2 : 1); }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.backThisFrame; }
	}

	// int and float values in a plain text file: one "key<TAB>i|f<TAB>value" line each.
	public sealed class PlayerPrefs {
		internal static string file;
		static Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void Load(string path) {
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) {
				return;
			}
			foreach (string line in File.ReadAllLines(path)) {
				string[] p = line.Split('\t');
				if (p.Length != 3) {
					continue;
				}
				if (p[1] == "i") {
					values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				}
				else {
					values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				}
			}
		}

		static void Save() {
			if (file == null) {
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values) {
				bool isInt = kv.Value is int;
				lines.Add(kv.Key + "\t" + (isInt ? "i" : "f") + "\t" + (isInt ? ((int)kv.Value).ToString(CultureInfo.InvariantCulture) : ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture)));
			}
			File.WriteAllLines(file, lines);
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { values[key] = value; Save(); }
		public static void DeleteKey(string key) { values.Remove(key); Save(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public sealed class Application {
		public static bool isEditor { get { return false; } }
		/// <summary>
		/// Always reports a local-area connection, whereas Unity reports the device's current
		/// reachability.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void Quit() { Engine.QuitRequested = true; }
	}
}
