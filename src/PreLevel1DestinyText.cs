/*
 * Shows its first line at once, since count starts at 0 and 0 is a trigger value. The next two
 * lines come at the 3rd and 5th clicks, and the 7th click loads "Level 1".
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class PreLevel1DestinyText : MonoBehaviour 
{
	
	public List<string> conversation=new List<string>();
	public int count;
	public int current;
	public int previouscount;
	public GUIText Destiny;

	void Start () 
	{
		previouscount=-1;
		current=0;
		count=0;
		
		conversation=new List<string>();
		conversation.Add("Vinston!");
		conversation.Add("The poog is the last remaining thing I have of Gregor, nothing vill \n stop me from retrieving it.");
		conversation.Add("Destiny sounds like a vonderful name.");
	
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		// previouscount starts at -1, so the count of 0 counts as new on the first frame.
		if(count==0 || count==3 || count==5 )
		{
			if(previouscount!=count)
			{
				previouscount=count;
				Destiny.text=conversation[current];
				current++;
			}
		}
		
		if(count==7)
		{
			Application.LoadLevel("Level 1");
		}

		
	}
	
	public virtual void  Main()
	{
	}
}
