/*
 * Shows four dialogue lines in order at the 1st, 2nd, 4th and 6th mouse clicks. current advances
 * once per listed count, so the four counts use exactly the four entries. The previouscount check
 * stops a line from repeating while count stays the same. It does not change scenes.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class PreLevel1Cultist : MonoBehaviour 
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
		conversation.Add("My Lady, I am a member of the Blood cult. For centuries, my \n lineage has protected the tomb of the Marvelous Lady. It is an \n honor to have the opportunity to meet you, but I bring grave \n news.");
		conversation.Add("In your sleep, they took the vampire pug, the animal you called ‘Winston.’ \n The pug had remained with you all these years.");
		conversation.Add("My lady, the world has changed since you were last awake. Please \n take these new clothes and this earpiece to help me to \n communicate with you along your journey. Also, to help you fit \n in with the modern society, may we call you Destiny, my lady?");
		conversation.Add("To move, use the LEFT and RIGHT arrow keys and use the UP arrow key \n to jump. Use SPACEBAR to attack nearby enemies, but only from behind. \n Bring Winston home Lady Destiny!");
	
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		if(count==1 || count==2 || count==4 || count==6)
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
