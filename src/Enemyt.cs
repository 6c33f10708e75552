/*
 * Holds an enemy's position and walk frames; update moves it right by speed, lowers it once past x
 * 800, and picks the current frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Enemyt
{
	public int ypos, xpos, height, speed;
	public List <Texture2D> walk;
	public double walkpos;
	public Texture2D picture;
	
	public Enemyt(int xpos, int ypos, int height, int speed, List <Texture2D> walk){
		this.ypos = ypos;
		this.xpos = xpos;
		this.height = height;
		this.speed = speed;
		this.walk = walk;
		walkpos = 0;
	}

	public virtual void update(){
		xpos += speed;
		if (xpos > 800 && ypos + height < Screen.height - 200){
			ypos+=10;
			if(ypos + height > Screen.height - 200)
				ypos = Screen.height - 200 - height;
		}
		// The frame index grows by 0.1 per call, so each texture stays for about ten calls.
		walkpos+=.1f;
		if (walkpos >= walk.Count)
			walkpos = 0;
		picture = walk[(int)walkpos];
	}
}
