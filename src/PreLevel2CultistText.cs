/*
 * Shows its single line on the first Update, because count starts at 0, and loads "Level 2" on the
 * second mouse click. count never returns to 0, so the line is never indexed a second time.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class PreLevel2CultistText : MonoBehaviour 
{
	
	public List<string> Cultist=new List<string>();
	public int count;
	public int current;
	public int previouscount;
	public GUIText words;
	
	void Start () 
	{
		previouscount=-1;
		current=0;
		count=0;
		
		Cultist=new List<string>();
		Cultist.Add("Congratulations on making it through level one. Level two will be more difficult. \n Remember that you can press the B key to transform into a bat. When in \n human form, maids will not attack you. When in bat form, be sure to avoid the \n harmful mist. When in bat form, gain height or descend using the UP and \n DOWN arrow keys. Good Luck my Lady!");
	}
	
	void Update () 
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		if(count==0)
		{
			if(previouscount!=count)
			{
				previouscount=count;
				words.text=Cultist[current];
				current++;
			}
		}
		
		if(count==2)
		{
			Application.LoadLevel("Level 2");
		}
		
	}
	
	public virtual void  Main()
	{
	}
}
