using UnityEngine;
using UnityEngine.UI;
public class CultistBubblepregregor : MonoBehaviour {
	
	public int count;
	
	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0))
			count++;
		
		// Only the exact counts act, so the bubble stays at x 0 after the second click and leaves
		// x -100 after the third.
		if (count == 1) {
			transform.position = new Vector3 (0f, transform.position.y, transform.position.z);
		}


		if (count == 3) {
			transform.position = new Vector3 (-100f, transform.position.y, transform.position.z);
		}
	}
}
