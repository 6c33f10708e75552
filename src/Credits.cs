/*
 * Shows credit pages in a GUIText, one per mouse click, and loads the Instructions scene once the
 * clicks pass the last page.
 */
using UnityEngine;
using System.Collections.Generic;
public class Credits : MonoBehaviour {
	
	public List<string> c;
	public int count;
	public GUIText words;
	
	void Start () {
		
		count = 0;
		c = new List<string>();
		c.Add ("Lead Designer: Sam Rivers \n Lead Programmer: Alex Morgan \n Lead Artist: Jordan Lee \n Lead Music Design: Casey Brooks \n Lead Story Development: Taylor Quinn \n \n Special Thanks To: \n Pug Sprite Creator: Morgan Blake \n Character Sprites Creator: sprites.example/Universal-LPC- \n \t Spritesheet-Character-Generator/");

	}
	
	
	
	void Update () {
		if (Input.GetMouseButtonDown (0))
			count++;
		// Start adds only one page, so page 0 shows until the first click makes count 1 and the
		// next check loads Instructions.
		if (count < c.Count)
			words.text = c [count];
		if (count>=c.Count)
			Application.LoadLevel ("Instructions");

	}
}
