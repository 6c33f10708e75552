using UnityEngine;

/// <summary>
/// This class has no behaviour yet. Attaching it to an object has no effect.
/// </summary>
[System.Serializable]
public class HunterConclusion : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
