using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every click-driven script in this scene keeps its own click counter, so the count thresholds
/// here must stay in step with the other dialogue and bubble scripts.
/// </summary>
[System.Serializable]
public class PreGregorDestinyText : MonoBehaviour {
	
	public List<string> Destiny;

	// counts # of clicks
	public int count;
	
	// bounding box over which guitext actually appears
	public GUIText words;
	
	// store the current destiny string which we doubled
	public int current;
	
	// store the previous count which we doubled
	public int previouscount;
	
	public virtual void Start () {
		// Starting at -1 lets the first matching count differ from it, so each line is shown
		// exactly once per count.
		previouscount = -1;
		current = 0;
		count = 0;
		Destiny = new List<string>();
		
		Destiny.Add("Here we go!");
		Destiny.Add("Vinston!");
		Destiny.Add("Gregor!");
		Destiny.Add("I – ");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		// count 5,7 
		// when you click on winston dont move dest
			if (count == 5 || count == 7) {
			//z position 
			// Setting z changes which bubble draws in front. Counts 5 and 7 send it back to -1,
			// and counts 6 and 9 bring it forward to 1.
			Vector3 temp = transform.position;
			temp.z = -1;
			transform.position = temp;
		}
		
		// counts 6,9
		// when you click on destiny dont move winston
		if (count == 6 || count == 9) {
			//z position 
			Vector3 temp = transform.position;
			temp.z = 1;
			transform.position = temp;
		}
		
	
		// count 2,6,9,11 destiny talks
		if ( count == 2 || count == 6 || count == 9 || count == 11) {
			// Without this guard the same line would be shown every frame while count stays the
			// same, and current would run past the list.
			if (previouscount != count) {
				previouscount = count;
				// print destiny text
				words.text = Destiny[current];
				// change index
				current++;
			}
		}
	}
}
