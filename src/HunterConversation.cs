/*
 * Puts three lines of dialogue in a GUIText at the 2nd, 4th and 6th mouse clicks. It does not
 * change scenes. The previouscount check shows each line once while count stays put.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class HunterConversation : MonoBehaviour 
{
	
	public List<string> conversation=new List<string>();
	public int count;
	public int current;
	public int previouscount;
	public GUIText Hunter;

	void Start () 
	{
		previouscount=-1;
		current=0;
		count=0;
		conversation=new List<string>();
		conversation.Add("So you have found me.");
		conversation.Add("I am a world famous vampire hunter. My client has paid me a \n great sum to ensure that you know where my fame comes from. Once " +
            "\n I’m done with you, your pug will return to its true owner.");
		conversation.Add("Prepare yourself, Vampire!");

	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		if(count==2 || count==4 || count == 6)
		{
			if(previouscount!=count)
			{
				previouscount=count;
				Hunter.text=conversation[current];
				current++;
			}
		}
		
		
	}
	
	public virtual void  Main()
	{
	}
}
