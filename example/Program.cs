// The start: launches the game and reads commands from standard input until `quit` or the end of
// input (the README lists them).
using System;
using System.Globalization;
using UnityEngine;

// Launches the game and runs one frame before reading input. Each line is then reduced to its
// first word plus one " _" for each argument, at most two, and dispatched on that pattern. The
// loop also ends when Application.Quit sets Host.quit.
Scenes.launch ();
Host.frame ();
string line;
while (!Host.quit && (line = Console.ReadLine ()) != null) {
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	try {
		// Example: "click 640 360" becomes "click _ _", while "wait" alone stays "wait" and "wait
		// 1 2" becomes "wait _ _", so both of those fall to default.
		switch (words[0] + (words.Length > 1 ? " _" : "") + (words.Length > 2 ? " _" : "")) {
		case "quit":
			return;
		case "wait _":
			Host.run (float.Parse (words[1], CultureInfo.InvariantCulture));
			break;
		case "click _ _":
			Host.click_at (float.Parse (words[1], CultureInfo.InvariantCulture), float.Parse (words[2], CultureInfo.InvariantCulture));
			break;
		case "key _" when words[1] == "escape":
			Host.press (KeyCode.Escape);
			break;
		case "hit _":
		// Only "head" as the third word matches, and the head flag is then words.Length > 2, so
		// "hit Zombie" is a body shot.
		case "hit _ _" when words[2] == "head":
			if (!Host.hit (words[1], words.Length > 2))
				Console.WriteLine ("no " + words[1] + " to hit");
			break;
		case "screen":
			Host.drawn.ForEach (Console.WriteLine);
			break;
		case "objects":
			Host.objects.ForEach (o => Console.WriteLine (o.name + " " + o.transform.position));
			break;
		case "state":
			Console.WriteLine (FormattableString.Invariant ($"health_power {GameGUI.health_power:0.00} killed {GameGUI.killed} is_over {GameGUI.is_over} is_pause {GameGUI.is_pause} score {GameGUI.score} coins {GameGUI.coins} zoombies_count {GameGUI.zoombies_count} onscene_count {ZoombieHandling.onscene_count}"));
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.all ())
				Console.WriteLine (pref.Key + " " + pref.Value);
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	} catch (FormatException) {
		Console.WriteLine ("unknown command: " + line);
	}
}
