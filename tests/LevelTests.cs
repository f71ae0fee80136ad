/*
 * Builds levels 2 and 3 and steps them frame by frame through Host, shooting with Host.hit and
 * reading the GameGUI and ZoombieHandling statics and saved prefs. A frame is 1/30 s, so times are
 * compared with Near.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	/// <summary>
	/// Spawned zombies are copies made by clone, which appends "(Clone)" to the prefab's name.
	/// </summary>
	static List<GameObject> all (string name) { return Host.objects.Where (o => o.name == name).ToList (); }

	static float distance (GameObject o) {
		return Vector3.Distance (o.transform.position, GameObject.Find ("FollowPoint").transform.position);
	}

	// Runs the level and notes each zombie as it comes: when and where. Shooting, each one is shot
	// in the head once it has started.
	static List<KeyValuePair<float, Vector3>> watch (float seconds, bool shoot) {
		var seen = new HashSet<GameObject> ();
		var spawns = new List<KeyValuePair<float, Vector3>> ();
		bool started = false;
		// Time.time is frames / 30, so each Host.frame call advances the loop by one thirtieth of
		// a second.
		for (float begin = Time.time; Time.time < begin + seconds; ) {
			Host.frame ();
			// The shot comes one frame after a new zombie was first seen, so that frame has
			// already run its Start.
			if (started)
				Host.hit ("Zombie(Clone)", true);
			started = false;
			// HashSet.Add returns false for a zombie already noted, so only new arrivals are
			// recorded, timed from begin.
			foreach (var zombie in all ("Zombie(Clone)").Where (seen.Add)) {
				spawns.Add (new KeyValuePair<float, Vector3> (Time.time - begin, zombie.transform.position));
				started = shoot;
			}
		}
		return spawns;
	}

	[Fact]
	public void zombies_spawn_every_8_seconds_never_twice_running_at_one_point () {
		level (2);
		var spawns = watch (30f, false);
		// The first zombie appears at 5 s and then one every 8 s, so 30 s gives four.
		Assert.Equal (new[] { 5f, 13f, 21f, 29f }, spawns.Select (s => s.Key), new Near ());
		for (int i = 1; i < spawns.Count; i++)
			Assert.NotEqual (spawns[i - 1].Value, spawns[i].Value);
		Assert.Equal (4, ZoombieHandling.onscene_count);
	}

	[Fact]
	public void spawning_speeds_up_after_10_25_40_and_60_zombies_and_moves_off_the_last_point () {
		level (2);
		var spawns = watch (331f, true);
		// gap(i) is the time between spawn i - 1 and spawn i. For example, gap(9), which ends at
		// the 10th zombie, is 8 s, and gap(11), which ends at the 12th, is 6 s.
		float gap (int i) { return spawns[i].Key - spawns[i - 1].Key; }
		Assert.Equal (new[] { 8f, 6f, 6f, 5f, 5f, 4f, 4f, 3f },
			new[] { 9, 11, 24, 26, 39, 41, 59, 61 }.Select (gap), new Near ());
		for (int i = 1; i < spawns.Count; i++)
			Assert.NotEqual (spawns[i - 1].Value, spawns[i].Value);
	}

	[Fact]
	public void at_most_15_zombies_at_once () {
		level (2);
		// With no shooting for 120 s, the count stops at the cap.
		wait (120f);
		Assert.Equal (15, ZoombieHandling.onscene_count);
		Assert.Equal (15, all ("Zombie(Clone)").Count);
	}

	[Fact]
	public void zombie_walks_up_attacks_with_blood_until_game_over () {
		level (2);
		wait (5.1f);
		var zombie = all ("Zombie(Clone)").Single ();
		float far = distance (zombie);
		bool blood = false;
		// Runs 25 s of frames. Blood is checked on every frame because drawn is cleared on each
		// GUI pass.
		for (int i = 0; i < 30 * 25; i++) {
			Host.frame ();
			blood |= Host.drawn.Any (d => d.what == "blood_tex");
		}
		Assert.True (distance (zombie) <= 2.2f && distance (zombie) < far);
		Assert.True (blood);
		Assert.True (GameGUI.health_power < .23f);
		Assert.False (GameGUI.is_over);
		// Another 60 s is enough for health to fall from .23 to zero.
		wait (60f);
		Assert.True (GameGUI.is_over);
	}

	[Fact]
	public void two_body_shots_or_one_head_shot_kill_and_every_8th_kill_drops_a_health_pack () {
		level (2);
		wait (5.2f);
		Host.hit ("Zombie(Clone)", false);
		Host.hit ("Zombie(Clone)", false);
		Assert.Equal (1, GameGUI.killed);
		Assert.Equal (10, pref ("score"));
		Assert.Equal (0, ZoombieHandling.onscene_count);
		wait (8f);
		// Setting killed to 6 makes this head shot the 7th kill, so no pack drops; the next kill
		// is the 8th and drops one.
		GameGUI.killed = 6;
		Host.hit ("Zombie(Clone)", true);
		Assert.Equal (7, GameGUI.killed);
		Assert.Empty (all ("Healthpack(Clone)"));
		wait (8f);
		Host.hit ("Zombie(Clone)", true);
		// Three kills at 10 points each make 30.
		Assert.Equal (20 + 10, pref ("score"));
		Assert.Single (all ("Healthpack(Clone)"));
		wait (3.2f);
		Assert.Empty (all ("Zombie(Clone)"));
	}

	[Fact]
	public void a_body_shot_that_does_not_kill_stops_the_zombie_for_a_second () {
		level (2);
		wait (5.2f);
		var zombie = all ("Zombie(Clone)").Single ();
		Host.hit ("Zombie(Clone)", false);
		var at = zombie.transform.position;
		// The stub's clips last one second, so the zombie is still at .9 s and moving again by 1.1
		// s.
		Assert.True (zombie.GetComponent<Animation> ().IsPlaying ("SingleShot"));
		wait (.9f);
		Assert.Equal (at, zombie.transform.position);
		wait (.2f);
		Assert.NotEqual (at, zombie.transform.position);
		Assert.Equal (0, GameGUI.killed);
		// The head collider is still enabled, so this zombie is still alive.
		Assert.True (zombie.GetComponent<SphereCollider> ().enabled);
	}

	[Fact]
	public void health_pack_gives_04_up_to_23_and_goes_after_12_seconds () {
		level (2);
		// The next zombie, shot in the head as the 8th kill, drops a pack.
		void drop (float after) {
			wait (after);
			// With killed at 7, this head shot is the 8th kill and drops a pack.
			GameGUI.killed = 7;
			Host.hit ("Zombie(Clone)", true);
		}
		drop (5.2f);
		GameGUI.health_power = .1f;
		Host.hit ("Healthpack(Clone)", false);
		// 0.1 + 0.04 = 0.14. The second pack takes 0.2 + 0.04 to the cap of 0.23.
		Assert.Equal (.14f, GameGUI.health_power, 4);
		Assert.Empty (all ("Healthpack(Clone)"));
		drop (8f);
		GameGUI.health_power = .2f;
		Host.hit ("Healthpack(Clone)", false);
		Assert.Equal (.23f, GameGUI.health_power, 4);
		drop (8f);
		// The pack is still there at 11.8 s and gone by 12.1 s.
		wait (11.8f);
		Assert.Single (all ("Healthpack(Clone)"));
		wait (.3f);
		Assert.Empty (all ("Healthpack(Clone)"));
	}

	[Fact]
	public void zoombie_attacks_the_civilian_and_a_body_shot_pays_1_score_and_10_coins () {
		level (3);
		wait (12f);
		Assert.Equal (1, GameGUI.zoombies_count);
		var civilian = GameObject.Find ("Civilian");
		Assert.True (civilian.GetComponent<Civilian> ().hitcount > 0);
		Assert.True (civilian.GetComponent<Animation> ().IsPlaying ("Afraid"));
		Host.hit ("Zoombie", false);
		Assert.Equal (1, GameGUI.score);
		Assert.Equal (10, GameGUI.coins);
		Assert.Equal (0, GameGUI.zoombies_count);
		// After the kill, no enabled head collider is left to hit.
		Assert.False (Host.hit ("Zoombie", true));
	}

	[Fact]
	public void zoombie_head_shot_pays_15_coins_and_game_over_saves_them_once () {
		level (3);
		wait (.1f);
		Host.hit ("Zoombie", true);
		Assert.Equal (15, GameGUI.coins);
		// Coins reach prefs only at game over, and the later check shows they are added once.
		Assert.Equal (0, pref ("coins"));
		GameGUI.health_power = 0f;
		wait (.1f);
		Assert.True (GameGUI.is_over);
		Assert.Equal (15, pref ("coins"));
		Assert.Equal (1, pref ("score"));
		wait (.1f);
		Assert.Equal (15, pref ("coins"));
	}

	[Fact]
	public void civilian_takes_15_attacks_then_the_zoombie_cannot_be_shot () {
		level (3);
		wait (30f);
		Assert.Equal (15, GameObject.Find ("Civilian").GetComponent<Civilian> ().hitcount);
		Assert.False (Host.hit ("Zoombie", false));
		Assert.Equal (0, GameGUI.score);
	}

	// Times within a frame or two of each other.
	sealed class Near : IEqualityComparer<float> {
		public bool Equals (float a, float b) { return System.Math.Abs (a - b) < .1f; }
		/// <summary>
		/// A constant hash keeps every value comparable by Equals, since a tolerance match cannot
		/// agree with ordinary hashes.
		/// </summary>
		public int GetHashCode (float f) { return 0; }
	}
}
