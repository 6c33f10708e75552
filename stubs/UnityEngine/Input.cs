// Stand-in for Unity's UnityEngine: Unity is an engine and is not rebuilt.
// Input, scene loading, the screen and random numbers, as the game's scripts call them; play/ sets
// each frame's input and loads the scene that was asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		Space,
		B
	}

	public static class Input {

		static List<KeyCode> held = new List<KeyCode>();
		static List<KeyCode> pressed = new List<KeyCode>();
		internal static bool clicked;
		internal static float clickX, clickY;

		// Sets the frame's input: a key is down in the first frame it is held.
		internal static void Feed (List<KeyCode> keys, bool click, float x, float y) {
			pressed = new List<KeyCode>();
			foreach (KeyCode key in keys) {
				if (!held.Contains(key))
					pressed.Add(key);
			}
			held = keys;
			clicked = click;
			clickX = x;
			clickY = y;
		}

		// The keys by the names that the scripts use.
		internal static KeyCode KeyFor (string name) {
			switch (name) {
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "space": return KeyCode.Space;
				case "b": return KeyCode.B;
			}
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKey (string name) {
			return GetKey(KeyFor(name));
		}

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains(key);
		}

		public static bool GetKeyDown (string name) {
			return GetKeyDown(KeyFor(name));
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && clicked;
		}
	}

	public static class Application {

		// The scene asked for in this frame, loaded after it.
		internal static string levelToLoad;

		public static void LoadLevel (string name) {
			levelToLoad = name;
		}
	}

	public static class Screen {

		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Random {

		static System.Random generator = new System.Random();

		// The upper bound is left out.
		public static int Range (int min, int max) {
			return generator.Next(min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
