// What the tests share: each starts on a new launch with no saved values, as a player would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play {
	// What the host and the service stand-ins printed.
	protected readonly StringWriter said = new StringWriter ();

	protected Play () {
		Console.SetOut (said);
		Console.SetError (TextWriter.Null);
		PlayerPrefs.DeleteAll ();
	}

	protected static void launch () {
		Scenes.launch ();
		Host.frame ();
	}

	// A launch, past the splash to the menu.
	protected static void menu () {
		launch ();
		Host.run (4f);
	}

	// A launch, then from the menu straight into a level scene.
	protected static void level (int index) {
		menu ();
		Application.LoadLevel (index);
		Host.frame ();
	}

	protected static void wait (float seconds) { Host.run (seconds); }

	protected static bool shows (string what) { return Host.drawn.Any (d => d.what == what); }

	// Clicks the middle of the button drawn with that style in the last pass.
	protected static void tap (string style) {
		var button = Host.drawn.First (d => d.kind == "button" && d.what == style);
		Host.click_at (button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
	}

	protected static int pref (string key) { return PlayerPrefs.GetInt (key); }
}
