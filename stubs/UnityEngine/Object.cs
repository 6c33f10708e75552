// Stand-in for Unity's UnityEngine: Unity is an engine and is not rebuilt.
// The scene's objects and their components, with only the members that the game's scripts call;
// the internal members are what play/ uses to run the scene as the engine would.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;
		internal bool kept;

		// The object leaves the scene at once and tests false from then on.
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			GameObject.live.Remove(obj as GameObject);
		}

		// A kept object survives the scene loads.
		public static void DontDestroyOnLoad (Object target) {
			target.kept = true;
		}

		public static implicit operator bool (Object exists) {
			return exists != null && !exists.destroyed;
		}
	}

	public class GameObject : Object {

		// The live objects of the scene, in the order they were made.
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			live.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject {
			get { return this; }
		}

		public AudioSource audio {
			get {
				foreach (Component component in components) {
					if (component is AudioSource)
						return (AudioSource)component;
				}
				return null;
			}
		}

		public Component AddComponent (Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find (string name) {
			foreach (GameObject gameObject in live) {
				if (gameObject.name == name)
					return gameObject;
			}
			return null;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {

		public Vector3 position;
	}

	// A sound device is not rebuilt: a source plays until it is stopped.
	public class AudioSource : Behaviour {

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class GUIText : Behaviour {

		// Told of every change of a text, as the screen would show it.
		internal static Action<GUIText> changed;

		public Font font;
		string shown;

		public string text {
			get { return shown; }
			set {
				if (value == shown)
					return;
				shown = value;
				if (changed != null)
					changed(this);
			}
		}
	}
}
