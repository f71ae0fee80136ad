using UnityEngine;

public class GameCenter : MonoBehaviour {
	public static bool show_leaderboard;

	// Update is called once per frame
	void Update () {
		// MainMenu sets the flag; the leaderboards show once Play Games is signed in.
		if (show_leaderboard && Prime31.PlayGameServices.isSignedIn ()) {
			Prime31.PlayGameServices.showLeaderboards ();
			show_leaderboard = false;
		}
	}
}
