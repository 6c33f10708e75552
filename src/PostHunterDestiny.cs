/*
 * Shows three dialogue lines at the 1st, 3rd and 5th mouse clicks. The 6th click loads "Level 4".
 * The previouscount check shows each line once.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class PostHunterDestiny : MonoBehaviour 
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
		conversation.Add("Vut?");
		conversation.Add("A thousand years together only to come this far to find Vinston dead?! ");
		conversation.Add("Let us go then.");
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		if(count==1 || count==3 || count==5 )
		{
			if(previouscount!=count)
			{
				previouscount=count;
				Destiny.text=conversation[current];
				current++;
			}
		}
		if(count==6)
		{
			Application.LoadLevel("Level 4");
		}
		
	}
	
	public virtual void  Main()
	{
	}
}
