using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PreGregorWinstonText : MonoBehaviour {
	
	public List<string> Winston;

	// counts # of clicks
	public int count;
	
	// bounding box over which guitext actually appears
	public GUIText words;
	
	// store the current destiny string which we doubled
	public int current;
	
	// store the previous count which we doubled
	public int previouscount;
	
	/// <summary>
	/// The dog has one line, shown at count 5. It matches the bubble script moving onto the screen
	/// at that same count.
	/// </summary>
	public virtual void Start () {
		previouscount = -1;
		current = 0;
		count = 0;
		Winston = new List<string>();
		
		Winston.Add("Woof!");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		// count 5
		// when you click on destiny dont move winston
		if (count == 5 ) {
			// The guard keeps current from passing 1 on later frames at count 5.
			if (previouscount != count) {
				previouscount = count;
				// print winston text
				words.text = Winston[current];
				// change index
				current++;
			}
		}
		
		// count 7
		// when you click on winston dont move dest
			if (count == 7) {
			//z position 
			// At count 7 this text is pushed back to z = -1, while Gregor begins speaking.
			Vector3 temp = transform.position;
			temp.z = -1;
			transform.position = temp;
		}
	}
}
