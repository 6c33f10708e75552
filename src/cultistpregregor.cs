using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class cultistpregregor : MonoBehaviour {
	
	public List<string> Cultist;

	// counts # of clicks
	public int count;
	
	// bounding box over which guitext actually appears
	public GUIText words;
	
	// store the previous count which printed
	public int previous;
	
	// store the current cultist string which we doubled
	public int current;
	
	/// <summary>
	/// The single line shows at count 1. At count 5 the object is moved back in z so it no longer
	/// covers the scene.
	/// </summary>
	public virtual void Start () {
		previous = -1;
		current = 0;
		count = 0;
		
		// all the lines for cultist
		Cultist = new List<string>();
		
		Cultist.Add("Take the elevator to the highest floor. There should you find \n Winston and return home again.");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		// counts 1 cultist
		if (count == 1) {
			// The guard stops current from going past the only line on later frames.
			if (previous != count) {
				previous = count;
				words.text = Cultist[current];
				current++;
			}
		}
		
		//if you click, move the cultists out of the way
		if (count == 5) {
			//z position 
			Vector3 temp = transform.position;
			temp.z = -1;
			transform.position = temp;
		}
	}
}
