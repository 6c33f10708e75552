/*
 * Shows the Destiny line in a GUIText once, on the first mouse click, with no scene change.
 */
using UnityEngine;
using System.Collections.Generic;
public class Pretrain1Destiny : MonoBehaviour {


	public List<string> Destiny;
	public int current,previouscount, count;
	public GUIText words;

	void Start () {

		previouscount = -1;
		current = 0;
		count = 0;
		Destiny = new List<string> ();
		Destiny.Add ("I am on my way.");
		
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0))
			count++;
		// Runs only when count first becomes 1; setting previouscount keeps later frames from
		// reading index 1 of a one-entry list.
		if (count == 1 && previouscount != count) {
			previouscount = count;
			
			words.text = Destiny [current];
			current++;
		}
		
		
	}
}
