// Stand-in for Unity's engine (UnityEngine): vectors, colours, rectangles and random numbers.
using System;

namespace UnityEngine {
	/// <summary>
	/// Plain value types. Rect.Contains here is internal and takes two floats for Host's click
	/// routing, while Unity's public Contains takes a point. Random draws from one unseeded
	/// System.Random.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3 (current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f,
				current.z + (target.z - current.z) * f);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:0.0}, {y:0.0}, {z:0.0})");
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }
		public static Color blue { get { return new Color (0f, 0f, 1f, 1f); } }
		public static Color black { get { return new Color (0f, 0f, 0f, 1f); } }

		public override string ToString () {
			return FormattableString.Invariant ($"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})");
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains (float px, float py) {
			return px >= x && px < x + width && py >= y && py < y + height;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// A whole number from min up to, not including, max.
		public static int Range (int min, int max) { return random.Next (min, max); }
	}
}
