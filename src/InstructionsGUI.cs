/*
 * Shows a story one passage at a time in a GUIText, then moves to the opening cutscene. Start
 * fills the passage list and resets the click counter. In Update, each left mouse click adds one
 * to the counter, and the passage at that index is copied into words. Once the counter passes the
 * last index, the scene named "Opening Cutscene" is loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class InstructionsGUI : MonoBehaviour {
	
	
	public List<string> storyline;
	
	/// <summary>
	/// With seven passages, values 0 to 6 select a passage and 7 starts the scene load; it only
	/// ever grows.
	/// </summary>
	public int count;
	
	// bounding box over which guitext actually appears
	public GUIText words;
        
	public virtual void Start () {
		count = 0;
		storyline = new List<string>();
		
		// The order of these Add calls is the reading order, and the embedded \n breaks lines
		// inside the GUIText.
		storyline.Add("It was the year 850 A.D. Black rain, reflecting nothing but the \n dark clouds above, fell like craters. A young Transylvanian queen, \n Desdemona, was traveling with her entourage when the \n caravan was attacked by a shadowed creature. That night, everything \n changed. As blood and rain water pooled beneath Desdemona’s \n lifeless body, the world went black.");
		storyline.Add("Desdemona awoke to a familiar face. It was Gregor, her lover \n and King... But his eyes glowed an eerie heart throbbing red. \n He told her of the caravan attack. How she had been bitten, \n and in her nightmare-filled coma, bit him. Now, they were \n vampires.");
		storyline.Add("When night descended upon them, a thirst for blood called \n to Desdemona and Gregor. In screeching excitement, they \n jumped from their castle window and flew into the night.");
		storyline.Add("In the years to come, Gregor became fond of his power. He \n conquered every frontier until only one remained. Before \n the last siege, Gregor produced for Desdemona a gift from \n a foreign kingdom. “A poog,” as Gregor called it.");
		storyline.Add("The pug took an immediate liking to Desdemona. Amidst \n crazed laughter, Gregor declared that as a sign of their love, \n he had bit it, and now the “vampire Poog” would be with \n them forever.");
		storyline.Add("The night before the siege, Desdemona realized what she had \n to do. The killing and insanity needed to end before it was too \n late. As Gregor fell asleep in her lap, Desdemona reached for \n the iron crucifix hidden beneath the bed. With one swift \n movement, and a tear, she lodged it deep into Gregor’s chest…");
		storyline.Add("Not looking back, she scooped up the pug and flew to the \n highest tower of the soon-to-be sieged city. The bell ringer \n leapt in fright, but she assured him his city would now be \n safe. Bloody tears obscured her vision. The black of a painless \n coma beckoned as she fell asleep for a thousand years.");
	}
	
	
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		// Without this guard, the frame after the seventh click would index past the end of the
		// list.
		if (count < storyline.Count) {
			words.text = storyline[count];
		}
		
		if (count >= storyline.Count) {
			Application.LoadLevel("Opening Cutscene");
		}
		
		
	}
}
