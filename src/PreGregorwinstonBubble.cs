using UnityEngine;

[System.Serializable]
public class PreGregorwinstonBubble : MonoBehaviour {
	// counts # of clicks
	public int count;
	
	public virtual void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		// count 5
		// when you click on winston dont move dest
			if (count == 5) {
			//x position 
			// At count 5 the bubble is brought on screen at x = 0. At count 7 it is sent to x =
			// -100, off the left edge.
			Vector3 temp = transform.position;
			temp.x = 0;
			transform.position = temp;
		}
		
		// count 7
		// when you click on destiny dont move winston
		if (count == 7) {
			//x position 
			Vector3 temp = transform.position;
			temp.x = -100;
			transform.position = temp;
		}
	}
}
