/*
 * Shows Destiny's one conversation line after the first left click and loads the title scene on
 * the third, counting clicks in Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class PostGregorDestiny : MonoBehaviour
{
	public List<string> conversation;
	public int count;
	public GUIText Destiny;
	public int current;
	public int previouscount;
	

	// Use this for initialization
	void Start ()
	{
		previouscount = -1;
		current = 0;
		count = 0;
		conversation = new List<string> ();
		conversation.Add ("Vinston! I knew I always loved you! I just knew that no matter what, \n I would always find you!");

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			count++;
		}

		// previouscount keeps the line from being written again on later frames while count stays
		// at 1.
		if(count ==1 && previouscount != count){
			previouscount = count;
			Destiny.text = conversation[current];
			current++;
		}

		if(count == 3){
			Application.LoadLevel("TitleGUI"); 
		}



	}
}
