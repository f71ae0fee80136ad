// Stand-in for the Prime31 Twitter plug-in for Android: no network. Init and a login always succeed,
// their events in the next frame, and a post is printed.
using System;
using UnityEngine;

namespace Prime31 {
	public static class TwitterAndroid {
		public static void init (string consumerKey, string consumerSecret, string callbackUrlScheme) {
			Console.WriteLine ("Twitter: init");
			Host.next_frame (TwitterManager.initialized);
		}

		public static void showLoginDialog (bool useExternalBrowserForAuthentication) {
			Console.WriteLine ("Twitter: login");
			Host.next_frame (() => TwitterManager.login_succeeded ("player"));
		}

		public static void postStatusUpdate (string status) { Console.WriteLine ("Twitter: post " + status); }
	}

	public static class TwitterManager {
		public static event Action<string> loginSucceededEvent;
		public static event Action<string> loginFailedEvent;
		public static event Action twitterInitializedEvent;

		static TwitterManager () {
			Host.resetting += () => {
				loginSucceededEvent = null;
				loginFailedEvent = null;
				twitterInitializedEvent = null;
			};
		}

		internal static void initialized () {
			if (twitterInitializedEvent != null)
				twitterInitializedEvent ();
		}

		internal static void login_succeeded (string username) {
			if (loginSucceededEvent != null)
				loginSucceededEvent (username);
		}
	}
}
