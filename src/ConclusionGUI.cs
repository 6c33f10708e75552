/*
 * Shows one closing passage in a GUIText, counting left clicks in Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConclusionGUI : MonoBehaviour
{
	public List<string> miniboss;
	public int count;
	public GUIText words;

	// Use this for initialization
	void Start ()
	{
		count = 0;
		miniboss = new List<string> ();
		miniboss.Add ("When the blood cleared, it was apparent that only one vampire \n remained. From out of the red veil, Destiny emerged. With the \n power of Gregor eliminated, Winston broke free from the bonds \n of the chains that had held him and leapt into her arms.");
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			count++;
		}
		// Only index 0 exists in the list, so the text is rewritten only while no click has been
		// counted; after that it keeps its last value.
		if (count == 0) {
			words.text = miniboss [count];
		}
	}

}
