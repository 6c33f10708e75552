/*
 * Runs one side-scrolling level in which a character walks, jumps and attacks in human form or
 * flies in bat form, while enemies, mist bands and a broom launched by some enemies hurt her.
 * Start places the backgrounds, enemies and mist at fixed world positions. Update then drives each
 * frame through updateMovement while she lives, or through a death sequence once hp runs out.
 * Movement acts like a camera: near the screen's middle, the backgrounds, mist, enemies and broom
 * slide past instead of the character. OnGUI draws everything from these shared rectangles and the
 * current Destiny picture, with mist and the health bar on top.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Level3Script : MonoBehaviour
{
    /// <summary>
    /// Current character picture. Start reads its size for charRect before replacing it with the
    /// first walk frame, and every animation step swaps it afterwards.
    /// </summary>
    public Texture2D Destiny;
    public Texture2D scenery;
    public Texture2D enemypic;
    public Texture2D deadpic;
    public GameObject musicPlayer;
    public GameObject deathSound;
    public GameObject transformsound;

    public bool jumping;
    public double yvel;
    public Texture2D platform;
    /// <summary>
    /// Starts at 150 and each hit removes 10, so 15 hits kill. OnGUI scales the health bar against
    /// the same 150.
    /// </summary>
    public int hp;

    public double leftbound;
    public double upperbound;
    public double lowerbound;

    public bool onground;
    /// <summary>
    /// Pixels per frame for walking, flying and scrolling the world.
    /// </summary>
    public double moveinc;

    /// <summary>
    /// 1 means facing right and -1 facing left. It is compared with each enemy's dir to decide who
    /// can hurt whom.
    /// </summary>
    public int direction;

    public Rect charRect;

    public bool isBat;
    public bool immune;
    /// <summary>
    /// Frames of immunity left, counted down in updateMovement.
    /// </summary>
    public int immunetimer;
    public int maximmunetime;

    /// <summary>
    /// Full width of the health bar foreground, captured in Start so hp can scale it.
    /// </summary>
    public float hpFGMaxWidth;
    public int enemyhp;
    public int enemymoveinc;
    public Texture2D hpBG;
    public Texture2D hpFG;
    public List<Texture2D> destinyWalkRight;
    /// <summary>
    /// Walk animation position is fractional: each frame adds 0.1 and the integer part picks the
    /// picture, so one picture lasts about ten frames.
    /// </summary>
    public double dwalkright;
    public List<Texture2D> destinyWalkLeft;
    public double dwalkleft;
    public List<Texture2D> destinyDeath;
    public double ddeath;

    public List<Texture2D> backgrounds;
    /// <summary>
    /// Screen positions of the backgrounds. Only x changes as the world scrolls, and the first and
    /// last entries mark how far scrolling may go.
    /// </summary>
    public List<Rect> backgroundrects;
    public List<Enemy> enemies;
    public List<Boundary> rects;

    public float switchTime;

    public List<Texture2D> enWalkRight;
    public List<Texture2D> enWalkLeft;
    public List<Texture2D> enDeath;

    public bool dead;

    public List<Texture2D> batRight;
    public double bright;
    public List<Texture2D> batLeft;
    public double bleft;

    public List<Texture2D> mWalkRight;
    public List<Texture2D> mWalkLeft;
    public List<Texture2D> mDeath;
    public Texture2D mist;
    public List<Rect> mistRects;
    public Rect mistRect;
    public bool broomOn;
    public Texture2D broom;
    public Rect broomRect;
    public List<Texture2D> attackingPicsr;
    public List<Texture2D> attackingPicsl;
    /// <summary>
    /// Fractional attack frame index; it rises 0.2 per frame, so each picture shows for five
    /// frames.
    /// </summary>
    public double attackpicno;
    public bool attacking;

	// Use this for initialization
	public virtual void Start ()
	{
		attacking = false;
		attackpicno = 0;
		ddeath = 0;
		bright = 0;
		bleft = 0;
		immune = false;
		broomOn = false;
		// The broom is 50 by 200. Only its position changes later.
		broomRect = new Rect(0,0,50,200);
		
		immunetimer = 0;
		maximmunetime = 30;
		
		dead = false;
		hpFGMaxWidth = hpFG.width;
		
				
		switchTime = 0.2f;
		
		yvel = 0;
		jumping = false;
		hp = 150;
		
		leftbound = 0;
		upperbound = 0;
		lowerbound = Screen.height;
		
		onground = true;
		moveinc = 6;
		
		direction = 1;
		
		isBat = false;
		immune = false;
		
		
		// She starts horizontally at screen centre with her top at three fifths of the screen
		// height, the same ground line used for landing.
		charRect = new Rect(Screen.width/2,Screen.height*3/5,Destiny.width,Destiny.height);
		
		
		enemies = new List<Enemy>();
		rects = new List<Boundary>();
		
		// Backgrounds are laid edge to edge one screen width apart. With four backgrounds on a
		// 1280-wide screen they start at 0, 1280, 2560 and 3840, and the last reaches x 0 when the
		// far end is in view.
		for (int i = 0; i<backgrounds.Count;i++)
		{
			Rect rect = new Rect(Screen.width*i,0,Screen.width,Screen.height);
			backgroundrects.Add(rect);
		}
	
		
		// Enemies sit at fixed world x values on the ground line. The mWalk picture sets are
		// always paired with true and the enWalk sets with false. List order does not follow x,
		// and only the one-kill break in the attack loop depends on that order.
		Rect temprect = new Rect(1000,Screen.height*3/5,enemypic.width,enemypic.height);		
		Enemy tempenemy = new Enemy(temprect, 2,500,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(1200,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 2,300,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(2000,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 4,500,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(2500,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 8,900,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		temprect = new Rect(3000,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 5,900,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		temprect = new Rect(3200,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 5,600,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(4140,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 9,1000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		temprect = new Rect(4340,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 6,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(4040,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 2,400,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
				
		temprect = new Rect(5620,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 6,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(5320,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 2,400,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(6900,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 8,2000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(6400,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 7,2500,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(7300,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 9,1400,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(9160,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 2,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(9360,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 3,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(8960,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 6,1280,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(11720,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 2,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(11920,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 3,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(11520,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 6,1280,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(13000,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 4,400,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(13200,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 3,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(tempenemy);
		
		temprect = new Rect(14580,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 8,2000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(14080,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 7,2500,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(14980,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 9,1400,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		temprect = new Rect(17040,Screen.height*3/5,enemypic.width,enemypic.height);		
		tempenemy = new Enemy(temprect, 5,1000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(tempenemy);
		
		// Replaced only after charRect has taken its size from the starting texture.
		Destiny = destinyWalkRight[0];
		
		//stuff for mist
		mistRect = new Rect(1280,0,1280,Screen.height*2/5);
		// Mist bands are 1280 wide at world x positions that match the backgrounds' starting
		// layout, and they scroll with them. Heights range from 100 pixels to two fifths of the
		// screen plus 100.
		mistRects.Add(mistRect);
		mistRect = new Rect(3840,0,1280,Screen.height*2/5+100);
		mistRects.Add(mistRect);
		mistRect = new Rect(7680,0,1280,Screen.height*2/5+100);
		mistRects.Add(mistRect);
		mistRect = new Rect(8960,0,1280,100);
		mistRects.Add(mistRect);
		mistRect = new Rect(11520,0,1280,100);
		mistRects.Add(mistRect);
		mistRect = new Rect(12800,0,1280,Screen.height*2/5);
		mistRects.Add(mistRect);
		mistRect = new Rect(15360,0,1280,Screen.height*2/5);
		mistRects.Add(mistRect);
		mistRect = new Rect(16640,0,1280,Screen.height*2/5+100);
		mistRects.Add(mistRect);
		
		// Update restarts the music whenever it stops while she is alive.
		musicPlayer.audio.Play();

	}
	
	//things to draw
	public virtual void OnGUI()
	{
		int i = 0;
			
		// Drawing order sets the layering: backgrounds, broom, enemies, character, mist over her,
		// then the health bar.
		for (i = 0;i<backgrounds.Count;i++)
			GUI.DrawTexture(backgroundrects[i], backgrounds[i]);
		if (broomOn)
			GUI.DrawTexture(broomRect, broom);
		
		for (i = 0; i<enemies.Count;i++)
		{
			GUI.DrawTexture(enemies[i].rect, enemies[i].currPic);
		}
		
		GUI.DrawTexture(charRect,Destiny);
			
		
		for (i = 0;i<mistRects.Count;i++)
			GUI.DrawTexture(mistRects[i], mist);
		
		// hp is an int multiplied by a float, so the division is in floating point. With a
		// 200-pixel foreground and hp 70, the width is 70*200/150 ≈ 93.3.
		float hpWidth = hp*hpFGMaxWidth/150;
		
		int padding = 20;
		// The bar group sits in the top-right corner, 20 pixels in from both edges.
		GUI.BeginGroup(new Rect(Screen.width - hpBG.width - padding, padding, hpBG.width, hpBG.height));
			GUI.DrawTexture(new Rect(0,0, hpBG.width, hpBG.height), hpBG);
			// The inner group clips the full-size foreground to hpWidth, so the bar is cut off
			// rather than squashed.
			GUI.BeginGroup(new Rect(0,0, hpWidth, hpFG.height));
				GUI.DrawTexture(new Rect(0,0, hpFG.width, hpFG.height), hpFG);
			GUI.EndGroup();
		GUI.EndGroup();
		
		if (dead)
		{
			int boxwidth = 200;
			int boxheight = 160;
			
			float centerx = Screen.width*0.5f;		
			float centery = Screen.height*0.5f;
			
			int halfwidth = (int)(boxwidth*0.5f);
			int halfheight = (int)(boxheight*0.5f);
			
			// The box is centred on screen and the button is centred inside it. Pressing the
			// button reloads the "Level 3" scene to restart.
			GUI.BeginGroup(new Rect(centerx-halfwidth,centery-halfheight,boxwidth,boxheight));
			GUI.Box(new Rect(0,0,boxwidth,boxheight),"You died!");
			
			int buttonwidth = 150;
			int buttonheight = 100;
			
			if (GUI.Button(new Rect(halfwidth-buttonwidth*0.5f,halfheight-buttonheight*0.5f,buttonwidth,buttonheight),"Try Again?"))
				Application.LoadLevel ("Level 3");
			
			GUI.EndGroup();
		}
		
		
	}
	
	
	//character's health dropped
	public virtual void takeDamage()
	{
		// While she is immune, further hits are ignored. A hit starts 30 frames of immunity. Once
		// hp reaches 0 or less, dead makes Update stop calling updateMovement.
		if (!immune)
		{
			immune = true;
			immunetimer = maximmunetime;
			hp -= 10;
			
			if (hp<=0)
				dead = true;
		}
	}
	
	//change between human and bat form
	public virtual void becomeBat()
	{
		
		// GetKeyDown gives one toggle per press, not one per held frame.
		if (Input.GetKeyDown(KeyCode.B))
		{
			if (!transformsound.audio.isPlaying)
				transformsound.audio.Play();
			if (isBat)
			{
				jumping = true;
				onground = false;
				isBat = false;
				// Turning human widens the box to 64 by 128 while keeping its horizontal centre
				// and its bottom edge. A 64-tall bat at y 400 becomes a human at y 336, with the
				// bottom still at 464. Setting jumping and onground makes gravity carry her to the
				// ground and blocks jumping in mid-air.
				charRect = new Rect(charRect.x-(64-charRect.width)/2, charRect.y-(128-charRect.height), 64, 128);
					
				if (direction == 1)
					Destiny = destinyWalkRight[(int)dwalkright];
				else
					Destiny = destinyWalkLeft[(int)dwalkleft];
				
			}
			else
			{
				isBat = true;
				// Clearing attacking stops the attack animation from overwriting the bat picture.
				attacking = false;
				yvel = 0;
				onground = false;
				// The 64 by 64 bat is centred on the old box: a 128-tall human at y 360 becomes a
				// bat at y 392. yvel was zeroed so the shared y += yvel step adds no leftover
				// fall.
				charRect = new Rect(charRect.x+(charRect.width-64)/2, charRect.y+(charRect.height-64)/2, 64, 64);
				
	
				

			}

		}
	}
	
	/// <summary>
	/// Per-frame step while alive. Order: transform, immunity tick, input for the current form,
	/// enemies and broom, gravity, landing, then attack. Because attack runs last, its picture wins
	/// that frame.
	/// </summary>
	public virtual void updateMovement()
	{
		//change between human and bat form
		becomeBat();
		
		//wait until after maximmunetime more hp can be taken
		if (immune)
		{
			// takeDamage sets the timer only when she is not immune, so it starts at 30 and clears
			// after 30 frames.
			immunetimer--;
			if (immunetimer == 0)
				immune = false;
		}
		
		int i = 0;
						
		//in human form
		if (!isBat)
		{
			//if in air, keep falling
			if (!onground)
				yvel += 1;
			
			//jump up
			if (!jumping && Input.GetKeyDown(KeyCode.UpArrow))
			{
				jumping = true;
				yvel = -22;
				onground = false;
			}
			
			//check for left and right moves
			if (Input.GetKey(KeyCode.RightArrow))
			{
				if (!attacking)
				{
					// Once the index passes the last picture, it restarts at 0.
					dwalkright += 0.1f;
					if (dwalkright > destinyWalkRight.Count-1)
						dwalkright = 0;
					Destiny = destinyWalkRight[(int)dwalkright];
				}
				
				//either character or background can move if character is next to side of screen
				//like a camera
				if (backgroundrects[backgroundrects.Count-1].x > 0 && charRect.x >= Screen.width/2)
				{
					for (i = 0; i<backgroundrects.Count;i++)
					{
						Rect temprect = backgroundrects[i];
						temprect.x -= (float)moveinc;
						backgroundrects[i] = temprect;
					}
					for (i = 0; i<mistRects.Count;i++)
					{
						Rect temprect = mistRects[i];
						temprect.x -= (float)moveinc;
						mistRects[i] = temprect;
					}
					
					// Handles overshoot: if a step pushes the last background from x 4 to -2, it
					// snaps back to 0 and she shifts by -2.
					if(backgroundrects[backgroundrects.Count-1].x<0)
					{
						charRect.x += backgroundrects[backgroundrects.Count-1].x;
						Rect tempbg = backgroundrects[backgroundrects.Count-1];
						tempbg.x = 0;
						backgroundrects[backgroundrects.Count-1] = tempbg;
					}
						
					for (i = 0; i<enemies.Count; i++)
					{
						Enemy tempenemy = enemies[i];
						tempenemy.rect.x -= (float)moveinc;
						enemies[i] = tempenemy;
					}
					
				}
				else
				{
					// Once the last background rests at 0, the world stops and she walks toward
					// the edge herself.
					charRect.x += (float)moveinc;
					
					if (backgroundrects[backgroundrects.Count-1].x<0)
					{
						charRect.x += backgroundrects[backgroundrects.Count-1].x*-1;
						Rect tempbg =  backgroundrects[backgroundrects.Count-1];
						tempbg.x = 0;
					}
					//checks to cross to new level
					if (charRect.right > Screen.width)
					{
						charRect.x = Screen.width-charRect.width;
						Application.LoadLevel("Hunter");
					}
				}
				direction = 1;
		
					
			}
			else if (Input.GetKey(KeyCode.LeftArrow))
			{
				if (!attacking)
				{
					dwalkleft += 0.1f;
					if (dwalkleft > destinyWalkLeft.Count-1)
						dwalkleft = 0;
					Destiny = destinyWalkLeft[(int)dwalkleft];
				}
				// Scrolls back only while the first background is left of 0 and she is at or left
				// of the centre. Otherwise she moves and is kept at x 0 or more.
				if (backgroundrects[0].x < 0 && charRect.x <= Screen.width/2)
				{
					for (i = 0; i<backgroundrects.Count;i++)
					{
						Rect temprect = backgroundrects[i];
						temprect.x += (float)moveinc;
						backgroundrects[i] = temprect;
					}
					for (i = 0; i<mistRects.Count;i++)
					{
						Rect temprect = mistRects[i];
						temprect.x += (float)moveinc;
						mistRects[i] = temprect;
					}
					for (i = 0; i<enemies.Count; i++)
					{
						Enemy tempenemy = enemies[i];
						tempenemy.rect.x += (float)moveinc;
						enemies[i] = tempenemy;
					}
					
				}
				else
				{
					
					charRect.x -= (float)moveinc;
					
					if (charRect.x<0)
						charRect.x = 0;
						
				}
				direction = -1;
			}
		}
		
		//in bat form
		else
		{
			
			//up and down moves
			if (Input.GetKey(KeyCode.UpArrow))
			{
				// Flight is clamped to the top of the screen.
				charRect.y -= (float)moveinc;
				if (charRect.y<0)
					charRect.y = 0;
			}
			else if (Input.GetKey(KeyCode.DownArrow))
			{	
				charRect.y += (float)moveinc;
				// Lowest bat y is the ground line plus 64. On a 600-high screen that is 360+64 =
				// 424, which puts a 64-tall bat's bottom at 488, level with a 128-tall human
				// standing at 360.
				if (charRect.y>=Screen.height*3/5+64)
					charRect.y = Screen.height*3/5+64;
			}
			
			//left and right movement for bat form
			if (Input.GetKey(KeyCode.RightArrow))
			{
				// Uses the same camera rule as human form. The broom shifts too, so it keeps its
				// place in the world.
				if (backgroundrects[backgroundrects.Count-1].x > 0 && charRect.x >= Screen.width/2)
				{
					for (i = 0; i<backgroundrects.Count;i++)
					{
						Rect temprect = backgroundrects[i];
						temprect.x -= (float)moveinc;
						backgroundrects[i] = temprect;
					}
					for (i = 0; i<mistRects.Count;i++)
					{
						Rect temprect = mistRects[i];
						temprect.x -= (float)moveinc;
						mistRects[i] = temprect;
					}
					
					if(backgroundrects[backgroundrects.Count-1].x<0)
					{
						charRect.x += backgroundrects[backgroundrects.Count-1].x;
						Rect tempbg = backgroundrects[backgroundrects.Count-1];
						tempbg.x = 0;
						backgroundrects[backgroundrects.Count-1] = tempbg;
					}
					
					for (i = 0; i<enemies.Count; i++)
					{
						Enemy tempenemy = enemies[i];
						tempenemy.rect.x -= (float)moveinc;
						enemies[i] = tempenemy;
					}
					if (broomOn)
						broomRect.x -= (float)moveinc;
				}
				else
				{
					charRect.x += (float)moveinc;
					if (backgroundrects[backgroundrects.Count-1].x<0)
					{
						charRect.x += backgroundrects[backgroundrects.Count-1].x*-1;
						Rect tempbg =  backgroundrects[backgroundrects.Count-1];
						tempbg.x = 0;
					}
					if (charRect.right > Screen.width)
					{
						charRect.x = Screen.width-charRect.width;
						Application.LoadLevel("Hunter");
					}
				}
				direction = 1;
			}
			else if (Input.GetKey(KeyCode.LeftArrow))
			{
				if (backgroundrects[0].x < 0 && charRect.x <= Screen.width/2)
				{
					for (i = 0; i<backgroundrects.Count;i++)
					{
						Rect temprect = backgroundrects[i];
						temprect.x += (float)moveinc;
						backgroundrects[i] = temprect;
					}
					for (i = 0; i<mistRects.Count;i++)
					{
						Rect temprect = mistRects[i];
						temprect.x += (float)moveinc;
						mistRects[i] = temprect;
					}
					for (i = 0; i<enemies.Count; i++)
					{
						Enemy tempenemy = enemies[i];
						tempenemy.rect.x += (float)moveinc;
						enemies[i] = tempenemy;
					}
					if (broomOn)
						broomRect.x += (float)moveinc;
				}
				else
				{

					charRect.x -= (float)moveinc;
					if (charRect.x<0)
						charRect.x = 0;
						
				}
				direction = -1;
			}
			
			//continue bat animation, flip bat if going other direction
			if (direction == 1)
			{
				bright += 0.1f;
				// Wraps at Count, so every bat picture is shown for about ten frames.
				if (bright >= batRight.Count)
					bright = 0;
				Destiny = batRight[(int)bright];
			}
			else
			{
				bleft += 0.1f;
				if (bleft >= batLeft.Count)
					bleft = 0;
				Destiny = batLeft[(int)bleft];
			}
			
			//if overlaps with mist take damage
			for (i = 0; i<mistRects.Count;i++)
				if (charRect.Overlaps(mistRects[i]))
				{
					takeDamage();
					break;	
				}
		}
		
		//for each enemy, update and check if character is hit by monster or vice versa
		for (i = 0; i<enemies.Count; i++)
		{
			// The enemy is read, updated and stored back before any collision check uses its new
			// rect.
			Enemy tempenemy = enemies[i];
			tempenemy.update();
			enemies[i] = tempenemy;
			
			//if it hits character, takeDamage
			if (charRect.Overlaps(enemies[i].rect)&&!enemies[i].dead&&!enemies[i].isMaid)
			{
				if (enemies[i].dir == 1 && direction == 1 && charRect.x>enemies[i].rect.x)
				{
					takeDamage();
				}
				else if (enemies[i].dir == -1 && direction == -1 && charRect.x<enemies[i].rect.x)
				{
					takeDamage();
				}
				else if (enemies[i].dir != direction)
					takeDamage();
			}
			
			//if enemy can shoot, shoot broom at bat. takedamage
			else if (isBat && enemies[i].isMaid && !enemies[i].dead)
			{
				if (charRect.Overlaps(enemies[i].rect))
				{
					takeDamage();
				}
				else if (charRect.x >= enemies[i].rect.x && charRect.x <= enemies[i].rect.right && !broomOn)
				{
					broomOn = true;
					broomRect.x = charRect.x;
					broomRect.y = enemies[i].rect.y;
				}
			}
		}
		
		//if broom, travel upwards and check for overlap
		if (broomOn)
		{
			// The broom rises 20 pixels per frame. It is dropped once it leaves the top, when it
			// drifts more than 300 pixels from her horizontally, or when she is no longer a bat.
			broomRect.y = broomRect.y - 20;
			if (broomRect.bottom <= 0)
				broomOn = false;
			if (broomRect.x-charRect.x > 300 || charRect.x - broomRect.x > 300 || !isBat)
				broomOn = false;
		}
		// One hit uses up the broom.
		if (broomOn && charRect.Overlaps(broomRect))
		{
			takeDamage();
			broomOn = false;
		}
		
		//falling
		charRect.y += (float)yvel;
		
		//see if landed
		if (!isBat && charRect.y >= Screen.height* 3/5)
		{
			onground = true;
			jumping = false;
			yvel = 0;
			charRect.y = Screen.height*3/5;
		}
		
		//attack
		if (Input.GetKeyDown(KeyCode.Space) && !isBat && !attacking)
		{
			attacking = true;
			attackpicno = 0;
		}
		
		//attacking animation, check if it hits an enemy
		if (attacking)
		{
			// At the end the index stays on the last picture and the attack stops. attackingPicsl
			// is indexed by attackingPicsr's count, so it needs at least as many pictures.
			attackpicno += 0.2f;
			if (attackpicno >= attackingPicsr.Count)
			{
				attackpicno = attackingPicsr.Count - 1;
				attacking = false;
			}
			if (direction == 1)
				Destiny = attackingPicsr[(int)attackpicno];
			else
				Destiny = attackingPicsl[(int)attackpicno];
			
			for (i = 0; i<enemies.Count; i++)
			{
				// A hit needs her to face the same way as the enemy, meaning she strikes from
				// behind. Her leading edge must also stop short of the enemy's middle. Only one enemy
				// dies per frame.
				if (charRect.Overlaps(enemies[i].rect)&&!enemies[i].dead&&enemies[i].dir == direction)
				{
					if (direction == 1 && charRect.right < enemies[i].rect.x+enemies[i].rect.width/2)
					{
						enemies[i].killed();
						break;	
					}
					if (direction == -1 && charRect.x > enemies[i].rect.x+enemies[i].rect.width/2)
					{
						enemies[i].killed();
						break;	
					}
					
				}
			}
			
		}
		
		
		
		
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		//player is alive
		if (!dead)
		{
			//background music
			if (!musicPlayer.audio.isPlaying)
				musicPlayer.audio.Play();
			// Music is restarted first whenever it has stopped, then the frame's movement runs.
			updateMovement();
		}
		//player died, play death animation and fall if necessary
		else
		{
			//play death sound
			if (musicPlayer.audio.isPlaying)
			{
				// Stop makes this check fail on later frames, so the death sound starts at most
				// once.
				musicPlayer.audio.Stop();
				deathSound.audio.Play();
			}
			
			//update picture
			if (ddeath < destinyDeath.Count-1)
			{
				// Advances the death animation 0.1 per frame until the last picture, sinking her
				// half a pixel each frame.
				ddeath += 0.1f;
				Destiny = destinyDeath[(int)ddeath];
		
				charRect.y += 0.5f;
			}
			
			//if in bat form, become human
			if (isBat)
			{
				jumping = true;
				onground = false;
				isBat = false;
				// A dead bat is forced back into human form, centred vertically on the bat box,
				// and then falls.
				charRect = new Rect(charRect.x-(64-charRect.width)/2, charRect.y-(128-charRect.height)/2, 64, 128);
			}
			
			
			if (!onground)
			{
				
				// Falls with growing speed until she reaches the ground line, where she is snapped
				// onto it.
				yvel += 1;
				charRect.y += (float)yvel;
				if (charRect.y > Screen.height* 3/5)
				{
					onground = true;
					charRect.y = Screen.height*3/5;
				}
			}
			
		}
	}
}
