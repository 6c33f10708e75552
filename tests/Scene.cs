using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is the game's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A scene played from the start as the program plays it, with what it printed.
public class Scene {

	public readonly Engine engine;
	readonly StringWriter output = new StringWriter();

	public Scene (string name) {
		output.NewLine = "\n";
		engine = new Engine(output);
		engine.Load(name);
		Printed();
	}

	// The scene's script after the first frame.
	public dynamic Started () {
		engine.Run("");
		return engine.Script<MonoBehaviour>();
	}

	// What was printed since the last call.
	public string Printed () {
		string printed = output.ToString().TrimEnd('\n');
		output.GetStringBuilder().Clear();
		return printed;
	}

	// The first frame, then one click a frame, with the given empty frames between the clicks:
	// what each step printed, and where a watched object moved to.
	public List<string> Clicks (int clicks, int framesBetween, params string[] watched) {
		List<string> steps = new List<string>();
		List<float> xs = new List<float>();
		foreach (string name in watched)
			xs.Add(GameObject.Find(name).transform.position.x);
		for (int click = 0; click <= clicks; click++) {
			engine.Run(click == 0 ? "" : "click");
			if (click < clicks)
				engine.Run(framesBetween.ToString());
			string step = Printed();
			for (int i = 0; i < watched.Length; i++) {
				GameObject moved = GameObject.Find(watched[i]);
				if (moved && moved.transform.position.x != xs[i]) {
					xs[i] = moved.transform.position.x;
					step += "\n" + watched[i] + " x " + xs[i];
				}
			}
			steps.Add(step);
		}
		return steps;
	}

	public static string Said (GUIText words, string line) {
		return words.gameObject.name + ": " + line;
	}
}
