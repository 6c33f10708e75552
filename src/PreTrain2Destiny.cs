/*
 * Shows the Destiny line in a GUIText once, on the first mouse click, and never changes scene.
 */
using UnityEngine;
using System.Collections.Generic;
public class PreTrain2Destiny : MonoBehaviour {

	public List<string> Destiny;
	public int current,previouscount, count;
	public GUIText words;

	void Start () {

		previouscount = -1;
		current = 0;
		count = 0;
		Destiny = new List<string> ();
		Destiny.Add ("He must be in Gray Gorge!");
	
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0))
			count++;
		// previouscount blocks repeats while count stays 1, so current reaches 1 and never indexes
		// past the single entry.
		if (count == 1 && previouscount != count) {
			previouscount = count;
			
			words.text = Destiny [current];
			current++;
		}

	
	}
}
