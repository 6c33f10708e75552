/*
 * Shows three dialogue lines at click counts 0, 2 and 4. Because count starts at 0, the first line
 * appears on the first Update with no click. The previouscount check keeps each line from
 * repeating.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class PostHunterCultist : MonoBehaviour 
{
	
	public List<string> conversation=new List<string>();
	public int count;
	public int current;
	public int previouscount;
	public GUIText Cultist;

	void Start () 
	{
		previouscount=-1;
		current=0;
		count=0;
		conversation=new List<string>();
		conversation.Add("It appears that the Winston we saw was only a mere hologram.");
		conversation.Add("A ghost of sorts.");
		conversation.Add("No, my lady, this doesn’t mean he is dead, but we must act \n quickly if we are to find him before they get too far.");
	
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		if(count==0 || count==2 || count==4 )
		{
			if(previouscount!=count)
			{
				previouscount=count;
				Cultist.text=conversation[current];
				current++;
			}
		}

		
	}
	
	public virtual void  Main()
	{
	}
}
