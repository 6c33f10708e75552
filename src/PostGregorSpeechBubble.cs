using UnityEngine;

/// <summary>
/// Moves this object to x = 0 after the first click, every frame while count is 1.
/// </summary>
public class PostGregorSpeechBubble : MonoBehaviour {
	public int count;

	// Use this for initialization
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)){
			count++;
		}

		if (count == 1) {
			Vector3 pos = transform.position;
			pos.x = 0;
			transform.position = pos;
		}
	}
}
