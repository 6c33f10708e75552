using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PreGregorIntro : MonoBehaviour {
	
	public List<string> IntroMiddle;

	// counts # of clicks
	public int count;
	
	// bounding box over which guitext actually appears
	public GUIText words;
	
	// store the previous count which drew
	public int previous;
	
	// store the current destiny string which we doubled
	public int current;
	
	/// <summary>
	/// The first line shows before any click, at count 0. Clicks 3 and 4 show the next two lines,
	/// and clicks 1 and 2 leave the text as it is.
	/// </summary>
	public virtual void Start () {
		current = 0;
		previous = -1;
		count = 0;
		
		// all the lines for the intro
		IntroMiddle = new List<string>();
		
		IntroMiddle.Add("Destiny came upon a tall, black, windowless building. Inside she \n found an elevator.");
		IntroMiddle.Add("The elevator rose slowly at first, but gaining speed as it went. The \n elevator came to a stop, opening to a giant set of doors that looked \n all to heavy to be opened by one person alone.");
		IntroMiddle.Add("Destiny approached the doors as they seemed to open at her \n nearness. It was dark inside the room. Barely visible sat a \n man in a chair with his back turned towards Destiny.");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		//print first intro line
		if (count == 0 && previous != count) {
			previous = count;
			words.text = IntroMiddle[current];
			current++;
		}
		
		// print intro 3, 4
		if (count == 3 || count == 4) { 
			if (previous != count) { 
				previous = count;
				words.text= IntroMiddle[current];
				current++;
			}
		}
	}
}
