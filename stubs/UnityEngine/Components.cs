// Stand-in for Unity's engine (UnityEngine): colliders, sound and animation. Plain: no physics, no
// sound is played, and every clip lasts one second.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}

	public sealed class BoxCollider : Collider { }

	public sealed class SphereCollider : Collider { }

	public sealed class Collision {
		public GameObject gameObject;
	}

	public sealed class AudioSource : Component {
		public float volume = 1f;
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public enum PlayMode { StopSameLayer }

	public sealed class Animation : Component {
		string clip;
		float since;

		public bool Play (string animation, PlayMode mode) {
			clip = animation;
			since = Time.time;
			return true;
		}

		public bool IsPlaying (string name) { return clip == name && Time.time - since < 1f; }
	}
}
