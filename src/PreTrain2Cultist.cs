/*
 * Shows one story line in a GUIText when the scene starts, then loads TrainScene2 on the second
 * mouse click.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreTrain2Cultist : MonoBehaviour {

	public List<string> Cultist;
	public int current,previouscount, count;
	public GUIText words;



	void Start () {

		previouscount = -1;
		current = 0;
		count = 0;
		Cultist = new List<string>();
		Cultist.Add ("You're almost out of Shorefire, but you are being followed again. It seems they \n took Winston towards Gray Gorge. They must have taken Winston there!");

	}



	
	void Update () {
		if (Input.GetMouseButtonDown (0))
			count++;
		// previouscount starts at -1, so this runs only on frames where count is still 0 and
		// differs from it, which is the first of them; current then stays 1.
		if (count == 0 && previouscount != count) {
			previouscount = count;

			words.text = Cultist [current];
			current++;
		}
		// The first click only raises count to 1, so nothing changes until the second.
		if (count == 2)
			Application.LoadLevel ("TrainScene2");


	}
}
