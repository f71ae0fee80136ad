// Stand-in only: Unity's player loop, scene loading, input and bullet hits, driven by example/ and
// tests/. A frame is 1/30 s: the service events due, Start before a component's first Update,
// Update, due Invoke calls, due Destroys, the GUI pass (after a click's own), then a requested
// level load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		sealed class Call {
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static readonly List<Drawn> drawn = new List<Drawn> ();
		internal static event Action resetting;
		public static bool quit;
		internal static int frames;
		internal static KeyCode? key;
		internal static int? level_to_load;
		static float[] click;
		static List<Action> later = new List<Action> ();
		static readonly List<Call> calls = new List<Call> ();
		static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		// A new launch: no objects, no pending calls, time 0, and the services forget their state.
		public static void reset () {
			foreach (var o in objects)
				o.in_scene = false;
			objects.Clear ();
			calls.Clear ();
			destroys.Clear ();
			later.Clear ();
			drawn.Clear ();
			frames = 0;
			quit = false;
			key = null;
			click = null;
			level_to_load = null;
			if (resetting != null)
				resetting ();
		}

		// Every object not under DontDestroyOnLoad goes, then the scene's builder runs.
		public static void load (int index) {
			foreach (var o in objects.Where (o => !o.keep).ToList ())
				remove (o);
			Application.loadedLevel = index;
			scenes[index] ();
		}

		public static void run (float seconds) {
			for (int i = (int)Math.Round (seconds * 30f); i > 0 && !quit; i--)
				frame ();
		}

		public static void frame () {
			frames++;
			var events = later;
			later = new List<Action> ();
			foreach (var e in events)
				e ();
			var live = objects.SelectMany (o => o.components).ToList ();
			foreach (var c in live.Where (c => !c.started)) {
				c.started = true;
				send (c, "Start");
			}
			foreach (var c in live.Where (c => c.gameObject.in_scene))
				send (c, "Update");
			foreach (var call in calls.Where (c => c.due <= Time.time).ToList ()) {
				if (!calls.Contains (call))
					continue;
				if (call.repeat < 0f || !call.target.gameObject.in_scene)
					calls.Remove (call);
				else
					call.due += call.repeat;
				if (call.target.gameObject.in_scene)
					send (call.target, call.method);
			}
			foreach (var d in destroys.Where (d => d.Value <= Time.time).ToList ()) {
				destroys.Remove (d);
				remove (d.Key);
			}
			// A click is an event pass of its own before the repaint, as in Unity.
			if (click != null)
				gui_pass ();
			click = null;
			gui_pass ();
			key = null;
			if (level_to_load != null) {
				int index = level_to_load.Value;
				level_to_load = null;
				load (index);
			}
		}

		static void gui_pass () {
			drawn.Clear ();
			foreach (var c in objects.SelectMany (o => o.components).ToList ()) {
				GUI.color = Color.white;
				send (c, "OnGUI");
			}
		}

		// A click at (x, y), then one frame.
		public static void click_at (float x, float y) {
			click = new[] { x, y };
			frame ();
		}

		public static void press (KeyCode pressed) {
			key = pressed;
			frame ();
		}

		// A bullet tagged "Bullet" hits the first object called name whose collider is on: the body
		// (BoxCollider, OnCollisionEnter) or the head (SphereCollider, OnTriggerEnter); then one frame.
		public static bool hit (string name, bool head) {
			var target = objects.FirstOrDefault (o => o.name == name && o.components.OfType<Collider> ()
				.Any (c => c.enabled && (head ? c is SphereCollider : c is BoxCollider)));
			if (target == null)
				return false;
			var bullet = new GameObject ("Bullet") { tag = "Bullet" };
			bullet.transform.position = target.transform.position;
			var collider = bullet.AddComponent<SphereCollider> ();
			foreach (var c in target.components.ToList ())
				if (head)
					send (c, "OnTriggerEnter", collider);
				else
					send (c, "OnCollisionEnter", new Collision { gameObject = bullet });
			Object.Destroy (bullet);
			frame ();
			return true;
		}

		// Raises a service's event in the next frame.
		internal static void next_frame (Action e) { later.Add (e); }

		internal static bool take_click (Rect rect) {
			if (click == null || !rect.Contains (click[0], click[1]))
				return false;
			click = null;
			return true;
		}

		internal static void invoke (MonoBehaviour target, string method, float delay, float repeat) {
			calls.Add (new Call { target = target, method = method, due = Time.time + delay, repeat = repeat });
		}

		internal static void cancel (MonoBehaviour target) { calls.RemoveAll (c => c.target == target); }

		internal static void destroy (GameObject obj, float due) {
			destroys.Add (new KeyValuePair<GameObject, float> (obj, due));
		}

		static void remove (GameObject obj) {
			obj.in_scene = false;
			objects.Remove (obj);
		}

		// Messages are found by name, private or public, as Unity does. A script's error is logged
		// and the game goes on.
		internal static void send (Component target, string message, object argument = null) {
			string id = target.GetType ().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue (id, out method))
				methods[id] = method = target.GetType ().GetMethod (message,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}
}
