// Stand-in for Unity's engine (UnityEngine): the immediate GUI, screen and input. Nothing is drawn:
// each pass records what it would draw (Host.drawn), and a click goes to the first Button of the next
// pass whose rect holds it.
namespace UnityEngine {
	public class Texture : Object { }

	public sealed class Texture2D : Texture {
		public Texture2D (int width, int height) { }
	}

	public sealed class GUIStyleState {
		public Color textColor;
	}

	public sealed class GUIStyle {
		public string name = "";
		public int fontSize;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public sealed class GUISkin {
		public GUIStyle[] customStyles;
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;

		public static bool Button (Rect position, string text, GUIStyle style) {
			Host.drawn.Add (new Drawn ("button", style.name, position, color));
			return Host.take_click (position);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Host.drawn.Add (new Drawn ("label", "\"" + text + "\"", position, color));
		}

		public static void DrawTexture (Rect position, Texture image) {
			Host.drawn.Add (new Drawn ("texture", image.name, position, color));
		}
	}

	// Stand-in only: one item of a GUI pass, as the start's `screen` prints it.
	public sealed class Drawn {
		public readonly string kind, what;
		public readonly Rect rect;
		public readonly Color color;

		public Drawn (string kind, string what, Rect rect, Color color) {
			this.kind = kind;
			this.what = what;
			this.rect = rect;
			this.color = color;
		}

		public override string ToString () {
			string line = System.FormattableString.Invariant (
				$"{kind} {what} {rect.x:0.#} {rect.y:0.#} {rect.width:0.#} {rect.height:0.#}");
			return color.Equals (Color.white) ? line : line + " " + color;
		}
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum KeyCode { Escape }

	public static class Input {
		// True in the frame after the key was pressed.
		public static bool GetKeyDown (KeyCode key) { return Host.key == key; }
	}
}
