using UnityEngine;

[System.Serializable]
public class PreGregorGregorBubble : MonoBehaviour {
	// counts # of clicks
	public int count;
	
	/// <summary>
	/// The count starts at zero and goes up by one per left click, matching the other scripts in
	/// the scene.
	/// </summary>
	public virtual void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		// count 7
		// when you click on winston dont move dest
			if (count == 7) {
			//x position 
			// At count 7 the bubble snaps to x = 0, while Gregor's first line is shown.
			Vector3 temp = transform.position;
			temp.x = 0;
			transform.position = temp;
		}
	}
}
