// The start's engine part, in place of Unity's scene files and player loop: it loads a scene's
// scripts, fills their inspector fields with blank placeholders, runs frames in Unity's order and
// prints what would be on screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public class Engine {

	// The scenes by the names the scripts load them, each with its scripts.
	public static readonly Dictionary<string, string[]> scenes = new Dictionary<string, string[]> {
		{ "TitleGUI", new string[] { "TitleGUI" } },
		{ "Credits", new string[] { "Credits" } },
		{ "Instructions", new string[] { "InstructionsGUI" } },
		{ "Opening Cutscene", new string[] { "PreLevel1Cultist", "PreLevel1DestinyText" } },
		{ "Level 1", new string[] { "Level1Script" } },
		{ "PreLevel2NewMechanicCutscene", new string[] { "PreLevel2CultistText", "Prelevel2DestinyText" } },
		{ "Level 2", new string[] { "Level2Script" } },
		{ "PreTrain1", new string[] { "PreTrainCultist", "Pretrain1Destiny" } },
		{ "TrainScene", new string[] { "TrainScript" } },
		{ "Level 3", new string[] { "Level3Script" } },
		{ "Hunter", new string[] { "HunterGUI", "HunterConversation", "DestinyHunter", "SpeechBubbles" } },
		{ "MiniBoss", new string[] { "BossFightScript" } },
		{ "PostHunterCutscene", new string[] { "PostHunterCultist", "PostHunterDestiny" } },
		{ "Level 4", new string[] { "Level4Script" } },
		{ "PreTrain2", new string[] { "PreTrain2Cultist", "PreTrain2Destiny" } },
		{ "TrainScene2", new string[] { "TrainScript2" } },
		{ "Level 5", new string[] { "Level5Script" } },
		{ "PreGregor", new string[] { "PreGregorIntro", "cultistpregregor", "CultistBubblepregregor", "PreGregorDestinyText",
			"PreGregorWinstonText", "PreGregorwinstonBubble", "PreGregorGregorText", "PreGregorGregorBubble" } },
		{ "FinalBoss", new string[] { "FinalBossFightScript" } },
		{ "PostGregor", new string[] { "ConclusionGUI", "PostGregorDestiny", "PostGregorWinstonText", "PostGregorSpeechBubble" } }
	};

	// The speech bubbles start off screen, where the scripts send a bubble back when it is done.
	static readonly List<string> bubbles = new List<string> {
		"SpeechBubbles", "PostGregorSpeechBubble", "CultistBubblepregregor", "PreGregorwinstonBubble", "PreGregorGregorBubble"
	};

	public string scene;
	List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	// The scripts loaded since the last frame, whose Start runs in the next.
	List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
	TextWriter output;

	// A new engine starts with an empty scene on a 1280x720 screen.
	public Engine (TextWriter output) {
		this.output = output;
		GameObject.live.Clear();
		Screen.SetResolution(1280, 720, false);
		Input.Feed(new List<KeyCode>(), false, 0, 0);
		Application.levelToLoad = null;
		GUIText.changed = delegate (GUIText words) {
			output.WriteLine(words.gameObject.name + ": " + words.text);
		};
	}

	public void Load (string name) {
		string[] names = scenes[name];
		foreach (GameObject gameObject in new List<GameObject>(GameObject.live)) {
			if (!gameObject.kept)
				UnityEngine.Object.Destroy(gameObject);
		}
		scripts = Live();
		scene = name;
		output.WriteLine("scene: " + name);
		List<MonoBehaviour> loaded = new List<MonoBehaviour>();
		foreach (string scriptName in names) {
			GameObject holder = new GameObject(scriptName);
			MonoBehaviour script = (MonoBehaviour)holder.AddComponent(typeof(TitleGUI).Assembly.GetType(scriptName));
			Fill(script);
			if (bubbles.Contains(scriptName))
				holder.transform.position = new Vector3(-100, 0, 0);
			loaded.Add(script);
		}
		scripts.AddRange(loaded);
		unstarted.AddRange(loaded);
		foreach (MonoBehaviour script in loaded)
			Call(script, "Awake");
	}

	// Each public field that is null or an empty list gets what the inspector would hold.
	void Fill (MonoBehaviour script) {
		string scriptName = script.GetType().Name;
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type type = field.FieldType;
			object value = field.GetValue(script);
			if (value != null && !(value is List<Texture2D> && ((List<Texture2D>)value).Count == 0))
				continue;
			if (type == typeof(Texture2D)) {
				field.SetValue(script, Blank(field.Name));
			}
			else if (type == typeof(List<Texture2D>)) {
				List<Texture2D> frames = new List<Texture2D>();
				int count = field.Name == "backgrounds" ? 19 : 4;
				for (int i = 0; i < count; i++)
					frames.Add(Blank(field.Name + "[" + i + "]"));
				field.SetValue(script, frames);
			}
			else if (type == typeof(GameObject)) {
				GameObject player = new GameObject(field.Name == "TitleMusicPlayer" ? "TitleMusic" : field.Name);
				player.AddComponent(typeof(AudioSource));
				field.SetValue(script, player);
			}
			else if (type == typeof(GUIText)) {
				field.SetValue(script, new GameObject(scriptName + "." + field.Name).AddComponent(typeof(GUIText)));
			}
			else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				field.SetValue(script, Activator.CreateInstance(type));
			}
		}
	}

	static Texture2D Blank (string name) {
		Texture2D texture = new Texture2D(64, 128);
		texture.name = name;
		return texture;
	}

	// The scripts whose objects are still in the scene.
	List<MonoBehaviour> Live () {
		List<MonoBehaviour> live = new List<MonoBehaviour>();
		foreach (MonoBehaviour script in scripts) {
			if (script.gameObject)
				live.Add(script);
		}
		return live;
	}

	// Unity finds these methods by name, public or not.
	static void Call (MonoBehaviour script, string method) {
		MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		if (found != null)
			found.Invoke(script, null);
	}

	public void Frame (List<KeyCode> keys, bool click, float x, float y) {
		Input.Feed(keys, click, x, y);
		foreach (MonoBehaviour script in unstarted) {
			if (script.gameObject)
				Call(script, "Start");
		}
		unstarted.Clear();
		foreach (MonoBehaviour script in Live())
			Call(script, "Update");
		GUI.Clear();
		foreach (MonoBehaviour script in Live())
			Call(script, "OnGUI");
		if (Application.levelToLoad != null) {
			string name = Application.levelToLoad;
			Application.levelToLoad = null;
			Load(name);
		}
	}

	// One line of input: "show", or the keys held and a click, for one frame or, after a leading
	// number N, for N frames with the click in the first.
	public void Run (string line) {
		List<string> words = new List<string>(line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		if (words.Count == 1 && words[0] == "show") {
			foreach (string shown in Show())
				output.WriteLine(shown);
			return;
		}
		int frames;
		if (words.Count > 0 && int.TryParse(words[0], out frames))
			words.RemoveAt(0);
		else
			frames = 1;
		List<KeyCode> keys = new List<KeyCode>();
		bool click = false;
		float x = Screen.width / 2, y = Screen.height / 2, clickX, clickY;
		for (int i = 0; i < words.Count; i++) {
			if (words[i] != "click") {
				keys.Add(Input.KeyFor(words[i]));
				continue;
			}
			click = true;
			if (i + 2 < words.Count && float.TryParse(words[i + 1], out clickX) && float.TryParse(words[i + 2], out clickY)) {
				x = clickX;
				y = clickY;
				i += 2;
			}
		}
		for (int frame = 0; frame < frames; frame++)
			Frame(keys, click && frame == 0, x, y);
	}

	// The last frame's GUI calls, each object with its position and text, and what is playing.
	public List<string> Show () {
		List<string> lines = new List<string>(GUI.calls);
		string playing = "playing:";
		foreach (GameObject gameObject in GameObject.live) {
			string line = "object " + gameObject.name + " " + gameObject.transform.position;
			foreach (Component component in gameObject.components) {
				if (component is GUIText)
					line += ": " + ((GUIText)component).text;
				if (component is AudioSource && ((AudioSource)component).isPlaying)
					playing += " " + gameObject.name;
			}
			lines.Add(line);
		}
		lines.Add(playing);
		return lines;
	}

	public T Script<T> () where T : MonoBehaviour {
		foreach (MonoBehaviour script in Live()) {
			if (script is T)
				return (T)script;
		}
		return null;
	}
}
