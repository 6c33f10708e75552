/*
 * Shows one line of dialogue in a GUIText after the 3rd and 5th mouse clicks, then loads the fight
 * scene on the 7th click.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class DestinyHunter : MonoBehaviour 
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
		conversation.Add("Who are you?");
		conversation.Add("Give me back my Vinston!");
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		if(count==3 || count==5)
		{
			// The previouscount check makes each line show once, even though count stays at that
			// value over many frames.
			if(previouscount!=count)
			{
				previouscount=count;
				Destiny.text=conversation[current];
				current++;
			}
		}
		
		if(count==7)
		{
			Application.LoadLevel("MiniBoss");
		}
	}
	
	public virtual void  Main()
	{
	}
}
