/*
 * Shows one story line in a GUIText as soon as the scene starts and loads TrainScene on the second
 * mouse click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class PreTrainCultist : MonoBehaviour {
	public List<string> Cultist;
	public int current,previouscount, count;
	public GUIText words;



	void Start () {

		previouscount = -1;
		current = 0;
		count = 0;
		Cultist = new List<string>();
		Cultist.Add ("You're almost out of Everest, but you are being followed. Try not to waste your \n time by either avoiding enemies or pressing SPACEBAR to \n summon bats to fight your enemies. It seems the theif went towards Shorefire. \n He must be there!");

	}
	
	
	
	void Update () {
		if (Input.GetMouseButtonDown (0))
			count++;
		// With previouscount at -1 and count 0, this fires only on the first frame; afterwards
		// previouscount equals 0, so the single entry is read once and current ends at 1.
		if (count == 0 && previouscount != count) {
			previouscount = count;
			
			words.text = Cultist [current];
			current++;
		}
		// A single click leaves count at 1 and the line on screen; the second click loads the
		// scene.
		if (count == 2)
			Application.LoadLevel ("TrainScene");



	}
}
