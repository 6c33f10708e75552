// Stand-in for Unity's UnityEngine: Unity is an engine and is not rebuilt, and neither is a renderer.
// GUI records the frame's calls in order, with each rect on screen, for play/ to print.
using System.Collections.Generic;

namespace UnityEngine {

	public static class GUI {

		internal static List<string> calls = new List<string>();
		// The open groups, each by its rect on screen.
		static List<Rect> groups = new List<Rect>();

		internal static void Clear () {
			calls.Clear();
			groups.Clear();
		}

		static Rect OnScreen (Rect position) {
			if (groups.Count == 0)
				return position;
			Rect group = groups[groups.Count - 1];
			return new Rect(group.x + position.x, group.y + position.y, position.width, position.height);
		}

		public static void DrawTexture (Rect position, Texture image) {
			calls.Add("texture " + image.name + " " + OnScreen(position));
		}

		public static void BeginGroup (Rect position) {
			groups.Add(OnScreen(position));
			calls.Add("group " + groups[groups.Count - 1]);
		}

		public static void EndGroup () {
			groups.RemoveAt(groups.Count - 1);
			calls.Add("end group");
		}

		public static void Box (Rect position, string text) {
			calls.Add("box " + OnScreen(position) + " " + text);
		}

		// True when the frame's click falls inside the button.
		public static bool Button (Rect position, string text) {
			Rect onScreen = OnScreen(position);
			calls.Add("button " + onScreen + " " + text);
			return Input.clicked && Input.clickX >= onScreen.x && Input.clickX < onScreen.right
				&& Input.clickY >= onScreen.y && Input.clickY < onScreen.bottom;
		}

		public static string TextArea (Rect position, string text, GUIStyle style) {
			calls.Add("text area " + OnScreen(position) + " " + text);
			return text;
		}
	}
}
