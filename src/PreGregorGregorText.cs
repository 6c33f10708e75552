using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gregor's lines fill counts 7, 8, 10 and 12, between Destiny's lines. Count 13 leaves the scene.
/// </summary>
[System.Serializable]
public class PreGregorGregorText : MonoBehaviour {
	
	public List<string> Gregor;

	// counts # of clicks
	public int count;
	
	// bounding box over which guitext actually appears
	public GUIText words;
	
	// store the current destiny string which we doubled
	public int current;
	
	// store the previous count which we doubled
	public int previouscount;
	
	public virtual void Start () {
		previouscount = -1;
		current = 0;
		count = 0;
		Gregor = new List<string>();
		
		// The "\n" breaks inside each string wrap the text by hand, because GUIText does not wrap
		// on its own.
		Gregor.Add("It was all for you, Desdemona. Every village conquered was done so in your name, \n and you had to go and destroy everything I worked for. You pierced my heart with \n an iron cross. You stole my Poog and you left me to die");
		Gregor.Add("You should have ensured the deed was done, my fair Desdemona. For I was saved by \n the one general who did not abandon me in my doom. He thought it wise to pull the \n cross from my writhing corpse. Sadly for him, a lovely feast I did make of his blood. \n His sacrifice was the most of enjoyable resurrections.");
		Gregor.Add("Yes, my dear, I live!");
		Gregor.Add("No, my lady, words cannot heal that which you have harmed. It has taken nearly a \n millennium to find you, and now I shall show you the very damnation that you \n destined for me. Death shall be your only lover.");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if  (Input.GetMouseButtonDown(0)) {
			count++;
		}
		
		// count 7, 8, 10, 12 if 13 switch to final boss level
		if (count == 7 || count == 8 || count == 10 || count == 12) {
			// Four counts map to four lines. Adding a count here without adding a line would index
			// past the end of the list.
			if (previouscount != count) {
				previouscount = count;
				// print greg text
				words.text = Gregor[current];
				// change index
				current++;
			}
		}
		
		// This runs on every frame while count stays at 13, so the load is requested again until
		// the new scene takes over.
		if (count == 13){
			//load final boss level
			Application.LoadLevel("FinalBoss");
		}
		
	}
}
