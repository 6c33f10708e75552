/*
 * Writes Winston's reply into its GUIText on the second left click, counting clicks on its own in
 * Update.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class PostGregorWinstonText : MonoBehaviour
{

	public List<string> conversation;
	public int count;
	public GUIText Winston;
	public int current;
	public int previouscount;
	

	// Use this for initialization
	void Start ()
	{
		previouscount = -1;
		current = 0;
		count = 0;
		conversation = new List<string> ();
		conversation.Add ("Woof!");

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			count++;
		}

		// Comparing against previouscount makes the write happen once; current then moves past the
		// only entry.
		if(count ==2 && previouscount != count){
			previouscount = count;
			Winston.text = conversation[current];
			current++;
		}




	}
}
