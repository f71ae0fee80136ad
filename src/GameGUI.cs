using UnityEngine;

public class GameGUI : MonoBehaviour {
	public static float health_power;
	public static int killed;
	public static bool is_over;
	public static bool is_pause;
	public static int score;
	public static int coins;
	public static int zoombies_count;

	// Use this for initialization
	void Start () {
		health_power = .23f;
		killed = 0;
		score = 0;
		coins = 0;
		is_over = false;
		is_pause = false;
		zoombies_count = FindObjectsOfType (typeof(Zoombies)).Length;
	}

	// Update is called once per frame
	void Update () {
		// Game over the first time health runs out: the level's score and coins are saved.
		if (health_power <= 0 && !is_over) {
			is_over = true;
			PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + score);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + coins);
		}
	}
}
