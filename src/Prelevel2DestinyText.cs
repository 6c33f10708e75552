/*
 * Shows its one line on the first mouse click. The previouscount check keeps it from being set
 * again, and later clicks change nothing.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class Prelevel2DestinyText : MonoBehaviour 
{
	
	public List<string> Destiny=new List<string>();
	public int count;
	public int current;
	public int previouscount;
	public GUIText words;
	
	void Start () 
	{
		previouscount=-1;
		current=0;
		count=0;
		
		Destiny=new List<string>();
		Destiny.Add("Oh! I almost forgot!");
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		if(count==1)
		{
			if(previouscount!=count)
			{
				previouscount=count;
				words.text=Destiny[current];
				current++;
			}
		}
		
	}
	
	public virtual void  Main()
	{
	}
}
