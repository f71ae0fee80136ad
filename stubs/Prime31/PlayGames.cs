// Stand-in for the Prime31 Play Game Services plug-in: no network. Authenticating signs in, in the
// next frame; showing the leaderboards is printed.
using System;
using UnityEngine;

namespace Prime31 {
	public static class PlayGameServices {
		static bool signed_in;

		static PlayGameServices () { Host.resetting += () => signed_in = false; }

		public static void authenticate () {
			Console.WriteLine ("Play Games: sign in");
			Host.next_frame (() => signed_in = true);
		}

		public static bool isSignedIn () { return signed_in; }

		public static void showLeaderboards () { Console.WriteLine ("Play Games: showing the leaderboards"); }
	}
}
