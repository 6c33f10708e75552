/*
 * Shows the narration entry indexed by the number of mouse clicks so far, so the first line
 * appears at once. After the last entry, further clicks leave that last line showing.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class HunterGUI : MonoBehaviour 
{
	
	public List<string> miniboss=new List<string>();
	public int count;
	public GUIText words;
	
	void Start () 
	{
		count=0;
		miniboss=new List<string>();
		miniboss.Add("It was a long trip for Destiny thus far and she could feel herself \n coming closer to her beloved Winston. ");
		miniboss.Add("Destiny approached a long abandoned ballroom and reached for \n the door. As though it were waiting for her touch, the door swung \n open. She walked inside.");
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		
		if(count<miniboss.Count)
			words.text=miniboss[count];

	}
	
	public virtual void  Main()
	{
	}
}
