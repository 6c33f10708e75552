using UnityEngine;

/// <summary>
/// Clicks are counted over the whole scene, and only the count drives the bubble.
/// </summary>
[System.Serializable]
public class SpeechBubbles : MonoBehaviour {
	
	public int count;
	// Use this for initialization
	public void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		
		// Runs every frame while exactly two clicks are counted, so the bubble snaps to x 0 and
		// stays there.
		if(count == 2)
		{
			transform.position = new Vector3(0,transform.position.y,transform.position.z);
		}
	}
}
