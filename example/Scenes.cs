// The four scenes, built in code with the game's scripts as Unity would load them, and blank
// placeholder art: each public Texture field gets a blank texture named after the field.
using System.Linq;
using UnityEngine;

/// <summary>
/// Registers one builder per scene index in Host.scenes, and launch resets the host, fills indexes
/// 0 to 3 and loads 0. Levels 2 and 3 share location, and 3 adds a civilian and a chasing zoombie.
/// Blood, Healthpack and Zombie are built with in_scene false, so they stay out of Host.objects,
/// get no Awake or Update, and serve only as originals for scripts to clone. Each script passes
/// through art, which fills its texture fields.
/// </summary>
public static class Scenes {
	// A launch: registers the builders and loads scene 0.
	public static void launch () {
		// Reset comes first, so objects and service handlers from an earlier launch cannot leak
		// into this one.
		Host.reset ();
		Host.scenes[0] = splash;
		Host.scenes[1] = menu;
		Host.scenes[2] = () => location (false);
		Host.scenes[3] = () => location (true);
		Host.load (0);
	}

	static void splash () {
		art (new GameObject ("Socialmedia").AddComponent<Socialmedia> ()).delay = 3f;
		new GameObject ("Purchase").AddComponent<Purchase> ();
	}

	static void menu () {
		var menu = new GameObject ("MainMenu");
		menu.AddComponent<AudioSource> ();
		var script = art (menu.AddComponent<MainMenu> ());
		// Forty-nine styles named style0 to style48, so any custom style index up to 48 resolves
		// and its name appears in each button's Drawn entry.
		script.mySkin = new GUISkin {
			customStyles = Enumerable.Range (0, 49).Select (i => new GUIStyle { name = "style" + i }).ToArray ()
		};
		// The twelve wave buttons, four to a row.
		for (int i = 0; i < 12; i++) {
			// Fields are set by name through reflection, which needs public instance fields r1x to
			// r12y. Example: i = 5 sets r6x to .05 + 1 * .2 = .25 and r6y to .15 + 1 * .2 = .35.
			typeof(MainMenu).GetField ("r" + (i + 1) + "x").SetValue (script, .05f + i % 4 * .2f);
			typeof(MainMenu).GetField ("r" + (i + 1) + "y").SetValue (script, .15f + i / 4 * .2f);
		}
		new GameObject ("GameCenter").AddComponent<GameCenter> ();
	}

	static void location (bool civilian) {
		new GameObject ("GameGUI").AddComponent<GameGUI> ();
		new GameObject ("FollowPoint");
		new GameObject ("sound").AddComponent<AudioSource> ();
		// Created outside the scene, so it is only ever copied by Instantiate.
		var blood = new GameObject ("Blood", false);
		var healthpack = new GameObject ("Healthpack", false);
		healthpack.AddComponent<Healthgain> ();
		healthpack.AddComponent<BoxCollider> ();
		var zombie = new GameObject ("Zombie", false);
		var movement = art (zombie.AddComponent<ZommbieMovement> ());
		movement.speed = 2f;
		movement.blood = blood;
		movement.healthpack = healthpack;
		zombie.AddComponent<Animation> ();
		zombie.AddComponent<BoxCollider> ();
		zombie.AddComponent<SphereCollider> ();
		var handling = art (new GameObject ("ZoombieHandling").AddComponent<ZoombieHandling> ());
		handling.zombies = new[] { zombie };
		// Three spawn points, placed left, centre and right.
		handling.points = new[] { place ("Spawn1", -20f, 30f), place ("Spawn2", 0f, 40f), place ("Spawn3", 20f, 30f) };
		if (civilian) {
			var citizen = place ("Civilian", 5f, 10f).gameObject;
			citizen.AddComponent<Civilian> ();
			citizen.AddComponent<Animation> ();
			var zoombie = place ("Zoombie", 5f, 20f).gameObject;
			var chaser = zoombie.AddComponent<Zoombies> ();
			chaser.citizen = citizen;
			chaser.blood = blood;
			chaser.speed = 1f;
			zoombie.AddComponent<Animation> ();
			zoombie.AddComponent<BoxCollider> ();
			zoombie.AddComponent<SphereCollider> ();
		}
	}

	static Transform place (string name, float x, float z) {
		var transform = new GameObject (name).transform;
		transform.position = new Vector3 (x, 0f, z);
		return transform;
	}

	/// <summary>
	/// Finds every public field of T whose type is Texture or derives from it, and fills each with
	/// a 1×1 texture carrying the field's name. That name is what a Drawn texture entry prints,
	/// such as the blood_tex the tests look for.
	/// </summary>
	static T art<T> (T script) where T : Component {
		foreach (var field in typeof(T).GetFields ().Where (f => typeof(Texture).IsAssignableFrom (f.FieldType)))
			field.SetValue (script, new Texture2D (1, 1) { name = field.Name });
		return script;
	}
}
