// Stand-in for the Prime31 Facebook plug-in for Android: no network. A login always opens the
// session and a share always succeeds; each event comes in the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {
	/// <summary>
	/// The session flag and all event handlers are cleared on Host.resetting, but the post counter
	/// is not, so post ids keep counting across launches.
	/// </summary>
	public sealed class P31Error {
		public string message;

		public override string ToString () { return message; }
	}

	public static class FacebookAndroid {
		static bool session;
		static int posts;

		static FacebookAndroid () { Host.resetting += () => session = false; }

		public static void init (bool printDebugStatements) { Console.WriteLine ("Facebook: init"); }

		public static bool isSessionValid () { return session; }

		public static void loginWithReadPermissions (string[] permissions) {
			Console.WriteLine ("Facebook: login, asking for " + string.Join (", ", permissions));
			session = true;
			Host.next_frame (FacebookManager.session_opened);
		}

		public static void showFacebookShareDialog (Dictionary<string, object> parameters) {
			Console.WriteLine ("Facebook: share " + string.Join (", ", parameters.Select (p => p.Key + "=" + p.Value)));
			string postId = "post" + ++posts;
			Host.next_frame (() => FacebookManager.share_succeeded (postId));
		}
	}

	public static class FacebookManager {
		public static event Action sessionOpenedEvent;
		public static event Action<P31Error> loginFailedEvent;
		public static event Action<string> shareDialogSucceededEvent;
		public static event Action<P31Error> shareDialogFailedEvent;

		static FacebookManager () {
			Host.resetting += () => {
				sessionOpenedEvent = null;
				loginFailedEvent = null;
				shareDialogSucceededEvent = null;
				shareDialogFailedEvent = null;
			};
		}

		internal static void session_opened () {
			if (sessionOpenedEvent != null)
				sessionOpenedEvent ();
		}

		internal static void share_succeeded (string postId) {
			if (shareDialogSucceededEvent != null)
				shareDialogSucceededEvent (postId);
		}
	}
}
