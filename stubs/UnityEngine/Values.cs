// Stand-in for Unity's UnityEngine: Unity is an engine and is not rebuilt.
// The plain values that the game's scripts use: rectangles, positions, colours, textures and styles.
namespace UnityEngine {

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float top {
			get { return y; }
		}

		public float right {
			get { return x + width; }
		}

		public float bottom {
			get { return y + height; }
		}

		// True when the two share area; touching edges share none.
		public bool Overlaps (Rect other) {
			return other.right > x && other.x < right && other.bottom > y && other.y < bottom;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red {
			get { return new Color(1, 0, 0, 1); }
		}

		public static Color blue {
			get { return new Color(0, 0, 1, 1); }
		}
	}

	public class Texture : Object {

		public int width, height;
	}

	public class Texture2D : Texture {

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object {
	}

	public class GUIStyleState {

		public Color textColor;
	}

	public class GUIStyle {

		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}
}
