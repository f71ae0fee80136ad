// Stand-in for Unity's engine (UnityEngine): the player's application calls, time, log and saved
// values. What the host would do is printed on standard output; the log goes to standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		public static int loadedLevel { get; internal set; }

		// The level loads at the end of this frame.
		public static void LoadLevel (int index) {
			Console.WriteLine ("Application.LoadLevel: level " + index + " loads");
			Host.level_to_load = index;
		}

		public static void OpenURL (string url) { Console.WriteLine ("Application.OpenURL: " + url); }

		public static void Quit () {
			Console.WriteLine ("Application.Quit: the game closes");
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public static class Time {
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get { return Host.frames / 30f; } }
	}

	// Whole numbers by key, kept in PlayerPrefs.txt in the working folder: read on first use,
	// written by Save() and when the program ends.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> prefs {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file))
						foreach (var line in File.ReadAllLines (file)) {
							var pair = line.Split ('=');
							values[pair[0]] = int.Parse (pair[1]);
						}
					AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save ();
				}
				return values;
			}
		}

		public static bool HasKey (string key) { return prefs.ContainsKey (key); }

		public static int GetInt (string key) {
			int value;
			return prefs.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) { prefs[key] = value; }

		public static void DeleteAll () { prefs.Clear (); }

		public static void Save () { File.WriteAllLines (file, all ().Select (p => p.Key + "=" + p.Value)); }

		// Stand-in only: every saved value, by key.
		public static IEnumerable<KeyValuePair<string, int>> all () { return prefs.OrderBy (p => p.Key); }
	}
}
