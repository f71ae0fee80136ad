// Stand-in for Unity's engine (UnityEngine): objects, components and scripts. Plain: no rendering,
// physics or sound; Host.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Host.objects holds the scene. A GameObject built with in_scene false stays out of it as a
	/// prefab, and clone copies each component with MemberwiseClone into a new scene object named
	/// with "(Clone)".
	/// </summary>
	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var copy = ((GameObject)original).clone ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		/// <summary>
		/// Only a GameObject can be destroyed here, because a component fails the cast, whereas
		/// Unity destroys just that component.
		/// </summary>
		public static void Destroy (Object obj, float t) { Host.destroy ((GameObject)obj, Time.time + t); }

		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).keep = true; }

		public static Object[] FindObjectsOfType (Type type) {
			return Host.objects.SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool in_scene, keep;

		public GameObject (string name) : this (name, true) { }

		// Stand-in only: a prefab is a GameObject that is not in the scene.
		public GameObject (string name, bool in_scene) {
			this.name = name;
			transform = add (new Transform ());
			this.in_scene = in_scene;
			if (in_scene)
				Host.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = add (new T ());
			if (in_scene)
				Host.send (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (o => o.name == name);
		}

		T add<T> (T component) where T : Component {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		internal GameObject clone () {
			var copy = new GameObject (name + "(Clone)", false) { tag = tag };
			copy.components.Clear ();
			foreach (var component in components)
				copy.add (component.copy ());
			copy.transform = copy.GetComponent<Transform> ();
			copy.in_scene = true;
			Host.objects.Add (copy);
			foreach (var component in copy.components)
				Host.send (component, "Awake");
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		internal Component copy () {
			var copy = (Component)MemberwiseClone ();
			copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) { Host.invoke (this, methodName, time, -1f); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.invoke (this, methodName, time, repeatRate);
		}

		public void CancelInvoke () { Host.cancel (this); }

		public static void print (object message) { Debug.Log (message); }
	}

	public sealed class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// Nothing here renders, so which way an object faces is not kept.
		public void LookAt (Vector3 worldPosition) { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
