/*
 * Runs one side-scrolling level as a single Unity component. Start lays out backgrounds, enemies
 * and mist hazards, Update drives the hero each frame, and OnGUI draws everything with
 * immediate-mode GUI calls. The hero stays near the screen centre while backgrounds, mist, enemies
 * and the broom are shifted by moveinc the opposite way, so every position is a screen coordinate
 * that changes as the level scrolls. updateMovement handles input, the human and bat forms,
 * gravity, contact damage and attacks, and takeDamage with its immunity counter limits how fast hp
 * falls. Once hp reaches zero, Update stops calling updateMovement and plays the death sequence,
 * and OnGUI offers a restart.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class Level5Script : MonoBehaviour
{
	/// <summary>
	/// Texture drawn for the hero; the walking, bat, attack and death code replace it each update.
	/// </summary>
	public Texture2D Destiny;
	public Texture2D scenery;
	public Texture2D enemypic;
	public Texture2D deadpic;
	public GameObject musicPlayer;
	public GameObject deathSound;
	public GameObject transformsound;
	public bool jumping;
	/// <summary>
	/// Vertical speed in pixels per update, added to charRect.y each frame; negative moves up, and
	/// gravity adds 1 per update while the human form is airborne.
	/// </summary>
	public double yvel;
	public Texture2D platform;
	public int hp;
	public double leftbound;
	public double upperbound;
	public double lowerbound;
	public bool onground;
	public double moveinc;
	/// <summary>
	/// 1 for right and -1 for left, compared directly with each enemy's dir.
	/// </summary>
	public int direction;
	/// <summary>
	/// Hero's screen-space rect; it is 64x64 as a bat and 64x128 after changing back from one.
	/// </summary>
	public Rect charRect;
	public bool isBat;
	public bool immune;
	/// <summary>
	/// Updates left before damage can land again, counted down in updateMovement from
	/// maximmunetime.
	/// </summary>
	public int immunetimer;
	public int maximmunetime;
	public float hpFGMaxWidth;
	public int enemyhp;
	public int enemymoveinc;
	public Texture2D hpBG;
	public Texture2D hpFG;
	public List<Texture2D> destinyWalkRight;
	/// <summary>
	/// Fractional frame index into destinyWalkRight; it grows 0.1 per update and is truncated to
	/// pick the picture, so each picture lasts about ten updates.
	/// </summary>
	public double dwalkright;
	public List<Texture2D> destinyWalkLeft;
	public double dwalkleft;
	public List<Texture2D> destinyDeath;
	public double ddeath;
	public List<Texture2D> backgrounds;
	/// <summary>
	/// Screen rects for the backgrounds; the last one's x tells how far right the level can still
	/// scroll.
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
	/// <summary>
	/// Mist hazards in screen coordinates, shifted along with the backgrounds; only the bat form is
	/// hurt by them.
	/// </summary>
	public List<Rect> mistRects;
	public Rect mistRect;
	public bool broomOn;
	public Texture2D broom;
	public Rect broomRect;
	public List<Texture2D> attackingPicsr;
	public List<Texture2D> attackingPicsl;
	/// <summary>
	/// One fractional index serves both attackingPicsr and attackingPicsl, so the left list needs
	/// at least as many pictures as the right.
	/// </summary>
	public double attackpicno;
	public bool attacking;

	public virtual void Start()
	{
		attacking = false;
		attackpicno = 0;
		ddeath = 0;
		
		bright = 0;
		bleft = 0;
		
		
		immune = false;
		broomOn = false;
		broomRect = new Rect (0,0,50,200);
		immunetimer = 0;
		maximmunetime = 30;
		dead = false;
		// The full foreground width is read once so OnGUI can scale the bar by hp / 150, matching
		// the starting hp set below.
		hpFGMaxWidth = hpFG.width;	
		switchTime = 0.2f;
		yvel = 0;
		jumping = false;
		hp = 150;
		leftbound = 0;
		upperbound = 0;
		lowerbound = Screen.height ;
		onground = true;
		moveinc = 6;
		direction = 1;
		isBat = false;
		immune = false;
		// The hero starts at the horizontal centre on the ground line at three fifths of the
		// screen height, the same line the landing code clamps to.
		charRect = new Rect(Screen.width/2,Screen.height*3/5,Destiny.width,Destiny.height);
		enemies = new List<Enemy>();
		rects = new List<Boundary>();
		
		for(int i = 0;i< backgrounds.Count; i++)
		{
			// Backgrounds sit edge to edge, one screen width apart; with a 1280-wide screen and
			// four backgrounds they start at x = 0, 1280, 2560 and 3840, so the last reaches 0
			// when the level has scrolled to its end.
			Rect backRect = new Rect(Screen.width*i,0,Screen.width,Screen.height);
			backgroundrects.Add(backRect);
		}
		// Enemies are placed in pixels measured from the first background's left edge, all on the
		// hero's ground line. Further down, enemyRect is often reassigned right after the previous
		// Add, so the rect built on one line belongs to the next constructor call; keep that
		// pairing when reordering.
		Rect enemyRect = new Rect(700,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy1 = new Enemy(enemyRect, 7,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy1); 
		
		enemyRect = new Rect(1000,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy2 = new Enemy(enemyRect, 4,400,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy2);
		
		enemyRect = new Rect(2000,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy3 = new Enemy(enemyRect, 4,500,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy3);
		
		enemyRect = new Rect(2800,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy4 = new Enemy (enemyRect, 2,500,enWalkRight,enWalkLeft,enDeath,false);
		enemyRect = new Rect(3000,Screen.height*3/5,enemypic.width,enemypic.height);
		enemies.Add(enemy4);
		
		Enemy enemy5 = new Enemy(enemyRect, 5,900,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy5);
		enemyRect = new Rect(3700,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy6 = new Enemy(enemyRect, 2,600,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy6);
		enemyRect = new Rect(4140,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy7 = new Enemy(enemyRect, 6,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy7);
		enemyRect = new Rect(4340,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy8 = new Enemy(enemyRect, 9,1000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy8);
		enemyRect = new Rect(4040,Screen.height*3/5,enemypic.width,enemypic.height);
		

		Enemy enemy9 = new Enemy(enemyRect, 5,400,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy9);
		enemyRect = new Rect(5920,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy10 = new Enemy(enemyRect, 8,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy10);
		enemyRect = new Rect(7880,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy11 = new Enemy(enemyRect, 2,1000,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy11);
		enemyRect = new Rect(6900,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy12 = new Enemy(enemyRect, 5,2500,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy12);
		enemyRect = new Rect(6400,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy13 = new Enemy (enemyRect, 7,2500,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy13);
		enemyRect = new Rect(7300,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy14 = new Enemy (enemyRect, 5,1000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy14);
		enemyRect = new Rect(9160,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy15 = new Enemy (enemyRect,5,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy15);
		enemyRect = new Rect(9660,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy16 = new Enemy (enemyRect,9,1000,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy16);
		enemyRect = new Rect(9460,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy17 = new Enemy (enemyRect,8,1280,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy17);
		enemyRect = new Rect(8960,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy18 = new Enemy (enemyRect,6,1280,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy18);
		enemyRect = new Rect(11720,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy19 = new Enemy (enemyRect,2,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy19);
		enemyRect = new Rect(11920,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy20 = new Enemy (enemyRect,3,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy20);
		enemyRect = new Rect(11520,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy21 = new Enemy (enemyRect,6,1280,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy21);
		enemyRect = new Rect(11720,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy22 = new Enemy (enemyRect,4,400,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy22);
		enemyRect = new Rect(13200,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy23 = new Enemy (enemyRect,3,800,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy23);
		enemyRect = new Rect(17140,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy24 = new Enemy (enemyRect,8, 2000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy24);
		enemyRect = new Rect(19200,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy25 = new Enemy (enemyRect,7,2500,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy25);
		enemyRect = new Rect(22660,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy26 = new Enemy (enemyRect,9,1400,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy26);
		enemyRect = new Rect(23440,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy27 = new Enemy (enemyRect,5, 1000,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy27);
		enemyRect = new Rect(3500,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy28 = new Enemy (enemyRect,1,500,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy28);
		enemyRect = new Rect(5400,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy29 = new Enemy (enemyRect,1,500,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy29);
		enemyRect = new Rect(6400,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy30 = new Enemy (enemyRect,5,1280,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy30);
		enemyRect = new Rect(8960,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy31 = new Enemy (enemyRect,2,1280,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy31);
		enemyRect = new Rect(11520,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy32 = new Enemy (enemyRect,4,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy32);
		enemyRect = new Rect(14080,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy33 = new Enemy (enemyRect, 2,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy33);
		enemyRect = new Rect(16640,Screen.height*3/5,enemypic.width,enemypic.height);
		
		Enemy enemy34 = new Enemy (enemyRect, 6,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy34);
		
		enemyRect = new Rect(19200,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy35 = new Enemy (enemyRect,4,700,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy35);
		
		enemyRect = new Rect(21760,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy36 = new Enemy (enemyRect, 4,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy36);
		
		enemyRect = new Rect(20480,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy37 = new Enemy (enemyRect,5,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy37);
		
		enemyRect = new Rect(15360,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy38 = new Enemy(enemyRect,1,700,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy38);
		
		enemyRect = new Rect(12900,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy39 = new Enemy (enemyRect,2,600,enWalkRight,enWalkLeft,enDeath,false);
		enemies.Add(enemy39);
		
		enemyRect = new Rect(23440,Screen.height*3/5,enemypic.width,enemypic.height);
		Enemy enemy40 = new Enemy (enemyRect,4,700,mWalkRight,mWalkLeft,mDeath,true);
		enemies.Add(enemy40);
		
		Destiny = destinyWalkRight[0];
		// Mist strips are 1280 wide and hang from the top of the screen, some reaching two fifths
		// of its height plus 100 and some only 100 pixels down.
		Rect mist1rect = new Rect(3840,0,1280,Screen.height*2/5);
		mistRects.Add(mist1rect);
		
		Rect mist2rect = new Rect(5120,0,1280,Screen.height*2/5+100);
		mistRects.Add(mist2rect);
		
		Rect mist3rect = new Rect(8960,0,1280,Screen.height*2/5+100);
		mistRects.Add(mist3rect);
		
		Rect mist4rect = new Rect(10240,0,1280,100);
		mistRects.Add(mist4rect);
		
		Rect mist5rect = new Rect(11520,0,1280,100);
		mistRects.Add(mist5rect);
		
		Rect mist6rect = new Rect(14080,0,1280,Screen.height*2/5);
		mistRects.Add(mist6rect);
		
		Rect mist7rect = new Rect(1280,0,1280,Screen.height*2/5);
		mistRects.Add(mist7rect);
		
		Rect mist8rect = new Rect(16640,0,1280,Screen.height*2/5+100);
		mistRects.Add(mist8rect);
		
		Rect mist9rect = new Rect(20480,0,1280,Screen.height*2/5+100);
		mistRects.Add(mist9rect);
		
		Rect mist10rect = new Rect(21760,0,1280,100);
		mistRects.Add(mist10rect);
		
		Rect mist11rect = new Rect(23040,0,1280,100);
		mistRects.Add(mist11rect);
		
		Rect mist12rect = new Rect(19200,0,1280,Screen.height*2/5);
		mistRects.Add(mist12rect);
		
		Rect mist13rect = new Rect(15360,0,1280,Screen.height*2/5);
		mistRects.Add(mist13rect);
		
		Rect mist14rect = new Rect(16640,0,1280,Screen.height*2/5+100);
		mistRects.Add(mist14rect);
		musicPlayer.audio.Play();
	}
	
	public virtual void OnGUI()
	{
		// Draw order sets layering: backgrounds, broom, enemies, hero, then mist over the hero,
		// with the hp bar and death dialog last.
		for(int i = 0;i< backgrounds.Count; i++)
		{
			GUI.DrawTexture (backgroundrects[i],backgrounds[i]);
		}
		if(broomOn)
			GUI.DrawTexture(broomRect, broom);
		for(int i = 0; i< enemies.Count;i++)
		{
			GUI.DrawTexture (enemies[i].rect,enemies[i].currPic);
		}
		
		GUI.DrawTexture(charRect,Destiny);
		for(int i = 0; i< mistRects.Count;i++)
		{
			GUI.DrawTexture (mistRects[i],mist);
		}
		//hp stuff
		float hpWidth = (hp / 150.0f) * hpFGMaxWidth;
		// hpWidth scales linearly, e.g. at 70 hp with a 200-pixel foreground it is 70 / 150 * 200,
		// about 93 pixels; the bar sits offset pixels in from the top right corner.
		int offset = 20;
		
		GUI.BeginGroup(new Rect(Screen.width - hpBG.width - offset,offset, hpBG.width,hpBG.height));
		GUI.DrawTexture(new Rect (0,0,hpBG.width,hpBG.height),hpBG);
		// This inner group clips the full-width foreground texture to hpWidth, so the bar shrinks
		// instead of stretching.
		GUI.BeginGroup (new Rect (0,0, hpWidth, hpFG.height));
		GUI.DrawTexture(new Rect (0,0,hpFG.width,hpFG.height),hpFG);
		GUI.EndGroup();
		GUI.EndGroup();
	
		// The dialog is redrawn every frame while dead; the button reloads the scene named "Level
		// 5", which runs Start again from scratch.
		if(dead)
		{
			int width = 200;
			int height = 160;
			
			float centerx = Screen.width * 0.5f;
			float centery = Screen.height * 0.5f;
			
			int halfWidth = (int)(width * 0.5f);
			int halfHeight = (int)(height * 0.5f);
			
			GUI.BeginGroup (new Rect(centerx - halfWidth,centery - halfHeight, width, height));
			GUI.Box (new Rect (0,0,width, height ), "You died!");
			
			int buttonWidth = 150;
			int buttonHeight = 100;
			
			// Button coordinates are relative to the group, centring the 150x100 button in the
			// 200x160 box at (25, 30).
			if(GUI.Button(new Rect(halfWidth - (buttonWidth *0.5f), halfHeight - (buttonHeight * 0.5f), buttonWidth, buttonHeight), "Try Again?" ))
			{
				Application.LoadLevel ("Level 5");
			}
			GUI.EndGroup ();
		}
	}
	
	public virtual void takeDamage()
	{
		// Each hit costs 10 hp and opens an immunity window of maximmunetime updates, so from 150
		// hp it takes 15 hits at least 30 updates apart to die; hits inside the window are
		// ignored.
		if(!immune)
		{
			immune = true;
			immunetimer = maximmunetime;
			hp -= 10;
			if(hp <=0)
			{
				dead = true;
			}
		}
	}
	
	public virtual void becomeBat()
	{
		// B toggles the form; GetKeyDown is true only on the update the key goes down, so holding
		// it does not flip the form every frame.
		if(Input.GetKeyDown (KeyCode.B))
		{
			if(!transformsound.audio.isPlaying)
				transformsound.audio.Play();
			if(isBat)
			{
				// Leaving bat form starts a fall from mid-air; the 64x128 rect keeps the bat's x
				// centre and bottom edge, e.g. a bat at y = 400 becomes a hero at y = 336.
				jumping = true;	
				onground = false;
				isBat = false;
				charRect = new Rect((charRect.x - (64 -charRect.width) /2),(charRect.y - (128 - charRect.height)),64,128);
				if(direction == 1)
					Destiny = destinyWalkRight[(int)dwalkright];
				else
					Destiny = destinyWalkLeft[(int)dwalkleft];
			}
			else
			{
				// Entering bat form cancels any attack and vertical speed, and the 64x64 rect is
				// centred in the old one, e.g. a 64x128 hero at y = 400 becomes a bat at y = 432.
				isBat = true;
				attacking = false;
				yvel = 0;
				onground = false;
				charRect = new Rect((charRect.x + (charRect.width - 64)/2),(charRect.y+ (charRect.height-64)/2),64,64);
			}
		}
	}
	
	public virtual void updateMovement()
	{	
		// Per update: form toggle, immunity countdown, form-specific input and scrolling, enemy
		// updates and contact damage, broom, vertical motion and landing, then attacks.
		becomeBat();
		if(immune)
		{
			// The counter reaches 0 exactly maximmunetime updates after a hit, since takeDamage
			// sets it and each update subtracts one.
			immunetimer--;
			if(immunetimer == 0)
				immune = false;
		}
		if(!isBat)
		{
			// Gravity runs before the jump check, so the update that starts a jump moves up the
			// full 22 pixels; speed then drops by 1 per update, rising 22+21+...+1 = 253 pixels
			// before the fall.
			if(!onground)
				yvel += 1;
			if(!jumping)
			{
				if(Input.GetKeyDown(KeyCode.UpArrow))
				{
					jumping = true;
					yvel = -22;
					onground = false;
				}
			}
			if(Input.GetKey(KeyCode.RightArrow))
			{	if(!attacking)
				{
					// Walking pictures advance only when not attacking, so the attack animation
					// keeps Destiny while it runs.
					dwalkright += 0.1f;
					if(dwalkright > destinyWalkRight.Count-1)
						dwalkright = 0;
					Destiny = destinyWalkRight[(int)dwalkright];
				}
				// The world scrolls instead of the hero while the last background is still right
				// of x = 0 and the hero is at or past the centre; otherwise the hero walks across
				// the screen.
				if(backgroundrects[backgroundrects.Count-1].x > 0 && charRect.x >= Screen.width/2)
				{
					for( int j = 0;j< backgroundrects.Count; j++)
					{
						Rect backRect = backgroundrects[j];
						backRect.x -= (float)moveinc;
						backgroundrects[j] = backRect;
					}
					for(int i = 0; i < mistRects.Count; i++)
					{
						Rect mistRect = mistRects[i];
						mistRect.x -= (float)moveinc;
						mistRects[i] = mistRect;
					}
					// If the last step overshoots, the last background is snapped to 0 and the
					// hero is pushed right by the overshoot, e.g. x = 4 minus 6 gives -2, so the
					// hero gains 2 pixels.
					if(backgroundrects[backgroundrects.Count-1].x < 0)
					{
						charRect.x += backgroundrects[backgroundrects.Count-1].x *-1;
					
						Rect backRect = backgroundrects[backgroundrects.Count-1];
						backRect.x = 0;
						backgroundrects[backgroundrects.Count-1] = backRect;
					}
					// Enemies get the same shift and are written back to the list, so they keep
					// their place in the level while it scrolls.
					for(int i = 0; i <enemies.Count;i++)
					{
						Enemy enemy = enemies[i];
						enemy.rect.x -= (float)moveinc;
						enemies[i] = enemy;
					}
				}
				else
				{	
					charRect.x += (float)moveinc;
					
					if(backgroundrects[backgroundrects.Count-1].x < 0)
					{
						Rect backRect = backgroundrects[backgroundrects.Count-1];
						backRect.x = 0;
					}
					// Walking past the right screen edge loads the scene named "PreGregor".
					if(charRect.right > Screen.width)
					{
						charRect.x = Screen.width - charRect.width;
						Application.LoadLevel ("PreGregor");
					}
				}
				direction = 1;
			}
			else if(Input.GetKey (KeyCode.LeftArrow))
			{
				if(!attacking)
				{
					dwalkleft += 0.1f;
					if(dwalkleft > destinyWalkLeft.Count-1)
						dwalkleft = 0;
					Destiny = destinyWalkLeft[(int)dwalkleft];
				}
				// Scrolling back runs only while the first background has not returned to x = 0
				// and the hero is at or left of the centre; otherwise she walks, clamped at the
				// left edge.
				if(backgroundrects[0].x != 0 && charRect.x <= Screen.width/2)
				{
					for( int j = 0;j< backgroundrects.Count; j++)
					{
						Rect backRect = backgroundrects[j];
						backRect.x += (float)moveinc;
						backgroundrects[j] = backRect;
					}
					for(int i = 0; i <mistRects.Count; i++)
					{
						Rect mistRect = mistRects[i];
						mistRect.x += (float)moveinc;
						mistRects[i] = mistRect;
					}
			
					for(int i = 0; i <enemies.Count;i++)
					{
						Enemy enemy = enemies[i];
						enemy.rect.x += (float)moveinc;
						enemies[i] = enemy;
					}
				}
				else
				{		
					charRect.x -= (float)moveinc;
					if(charRect.x < 0)
						charRect.x = 0;
				}
					direction = -1;
			}
		}
		else
		{
			// In bat form Up and Down fly freely; the limit 64 below the ground line puts a
			// 64-tall bat's bottom edge where a 128-tall hero's would be.
			if(Input.GetKey (KeyCode.UpArrow))
			{
				charRect.y -= (float)moveinc;
				
				if(charRect.y < 0)
					charRect.y = 0;
			}
			else if(Input.GetKey(KeyCode.DownArrow))
			{
				charRect.y += (float)moveinc;
				if(charRect.y > (Screen.height*3/5 + 64))
					charRect.y = Screen.height*3/5 + 64;
			}
			if(Input.GetKey (KeyCode.RightArrow))
			{	
				if(backgroundrects[backgroundrects.Count-1].x > 0 && charRect.x >= Screen.width/2)
				{
					for( int j = 0;j< backgroundrects.Count; j++)
					{
						Rect backRect = backgroundrects[j];
						backRect.x -= (float)moveinc;
						backgroundrects[j] = backRect;
					}
					for(int i = 0; i < mistRects.Count; i++)
					{
						Rect mistRect = mistRects[i];
						mistRect.x -= (float)moveinc;
						mistRects[i] = mistRect;
					}
					if(backgroundrects[backgroundrects.Count-1].x < 0)
					{
						charRect.x += backgroundrects[backgroundrects.Count-1].x *-1;
					
						Rect backRect = backgroundrects[backgroundrects.Count-1];
						backRect.x = 0;
						backgroundrects[backgroundrects.Count-1] = backRect;
					}
					for(int i = 0; i <enemies.Count;i++)
					{
						Enemy enemy = enemies[i];
						enemy.rect.x -= (float)moveinc;
						enemies[i] = enemy;
					}
					// Only the bat branch shifts the broom, since the broom check further down
					// switches it off whenever the hero is not a bat.
					if(broomOn)
						broomRect.x -= (float)moveinc;
				}
				else
				{	
					charRect.x += (float)moveinc;
					
					if(backgroundrects[backgroundrects.Count-1].x < 0)
					{
						Rect backRect = backgroundrects[backgroundrects.Count-1];
						backRect.x = 0;
					}
					if(charRect.right > Screen.width)
					{
						charRect.x = Screen.width - charRect.width;
						Application.LoadLevel ("PreGregor");
					}
				}
				direction = 1;
			}
			else if(Input.GetKey (KeyCode.LeftArrow))
			{
				if(backgroundrects[0].x != 0 && charRect.x <= Screen.width/2)
				{
					for( int j = 0;j< backgroundrects.Count; j++)
					{
						Rect backRect = backgroundrects[j];
						backRect.x += (float)moveinc;
						backgroundrects[j] = backRect;
					}
					for(int i = 0; i <mistRects.Count; i++)
					{
						Rect mistRect = mistRects[i];
						mistRect.x += (float)moveinc;
						mistRects[i] = mistRect;
					}
			
					for(int i = 0; i <enemies.Count;i++)
					{
						Enemy enemy = enemies[i];
						enemy.rect.x += (float)moveinc;
						enemies[i] = enemy;
					}
					if(broomOn)
						broomRect.x += (float)moveinc;
				}
				else
				{		
					charRect.x -= (float)moveinc;
					if(charRect.x < 0)
						charRect.x = 0;
				}
					direction = -1;
			}
			// Bat pictures animate even when no key is held, and the >= Count test keeps the index
			// inside the list.
			if(direction == 1)
			{
				bright += 0.1f;
				if ( bright >= batRight.Count)
					bright =0;
				Destiny = batRight[(int)bright];
			}
			else
			{
				bleft += 0.1f;
				if ( bleft >= batLeft.Count)
					bleft =0;
				Destiny  = batLeft[(int)bleft];
			}
			// Only the bat form is hurt by mist; break limits it to one takeDamage call per
			// update.
			for(int i = 0; i< mistRects.Count; i++)
			{
				if(charRect.Overlaps(mistRects[i]))
				{
					takeDamage();
					break;
				}
			}
		}
		// Each enemy is updated before the contact test, so hits use this update's positions.
		for(int i = 0; i< enemies.Count;i++)
		{
			Enemy enemy = enemies[i];
			enemy.update();
			enemies[i] = enemy;
			// Contact with a live non-maid enemy hurts unless both face the same way and the hero
			// is behind it: facing right she is safe only left of the enemy's x, facing left only
			// right of it. That is the same from-behind position the attack code needs for a kill.
			if(charRect.Overlaps(enemies[i].rect) && !enemies[i].dead && !enemies[i].isMaid)
			{
				if(enemies[i].dir == 1 && direction == 1 && charRect.x > enemies[i].rect.x)
					takeDamage ();
				else if(enemies[i].dir == -1 && direction == -1 && charRect.x < enemies[i].rect.x)
					takeDamage();
				else if(enemies[i].dir != direction)
					takeDamage();
			}
			else if(isBat && enemies[i].isMaid && !enemies[i].dead)
			{
				// Maids react only to the bat: touching one hurts, and flying over its horizontal
				// span launches a broom from the maid's height at the bat's x, if none is already
				// in flight.
				if(charRect.Overlaps(enemies[i].rect))
					takeDamage ();
				
				else if(charRect.x >= enemies[i].rect.x && charRect.x <= enemies[i].rect.right)
				{
					if(!broomOn)
					{
						broomOn = true;
						broomRect.x = charRect.x;
						broomRect.y = enemies[i].rect.y;
					}
				}
			}
		}
		if(broomOn)
		{
			// The broom rises 20 pixels per update and is dropped once fully above the screen,
			// more than 300 pixels away horizontally, or once the hero is no longer a bat.
			broomRect.y-=20;
			if(broomRect.bottom < 0)
				broomOn = false;
			if(broomRect.x - charRect.x > 300 || charRect.x - broomRect.x > 300 || !isBat)
				broomOn = false;
		}
		// A broom hit uses up the broom as well as dealing damage.
		if(broomOn && charRect.Overlaps(broomRect))
		{
			takeDamage();
			broomOn = false;
		}
		// Vertical motion applies to both forms, but only the human form lands; the bat's yvel
		// stays 0 because becoming a bat clears it and gravity skips the bat.
		charRect.y += (float)yvel;
		if(!isBat && charRect.y >= Screen.height*3/5)
		{
			onground = true;
			jumping = false;
			yvel = 0;
			charRect.y = Screen.height*3/5;
		}
		// Space starts an attack only in human form and not mid-attack; the counter advances 0.2
		// per update, so each picture shows for five updates and the last one is shown on the
		// update the attack ends.
		if(Input.GetKeyDown (KeyCode.Space) && !isBat && !attacking)
		{
			attacking = true;
			attackpicno = 0;
		}
		if(attacking)
		{
			attackpicno += 0.2f;
			if(attackpicno >= attackingPicsr.Count)
			{
				attackpicno = attackingPicsr.Count-1;
				attacking = false;
			}
			if(direction == 1)
				Destiny = attackingPicsr[(int)attackpicno];
			else
				Destiny = attackingPicsl[(int)attackpicno];
			for(int i = 0; i< enemies.Count;i ++)
			{
				// A kill needs overlap with a live enemy facing the same way as the hero, meaning
				// she strikes from behind, and her leading edge short of the enemy's midpoint. At most
				// one enemy dies per frame.
				if(charRect.Overlaps(enemies[i].rect) && !enemies[i].dead && enemies[i].dir == direction&& charRect.Overlaps(enemies[i].rect) && !enemies[i].dead && enemies[i].dir == direction)
				{
					// Overlap plus this test leave a narrow window: an enemy at x = 700 that is 64
					// wide has its midpoint at 732, so a right-facing hero's right edge must lie
					// past 700 and below 732.
					if (direction == 1 &&  charRect.right < enemies[i].rect.x + enemies[i].rect.width/2)
					{
						enemies[i].killed();
						break;
					}
					else if(direction == -1 &&  charRect.x > enemies[i].rect.x + enemies[i].rect.width/2)
					{
						enemies[i].killed();
						break;
					}
				}
			}
		}
	}
	
	public virtual void Update()
	{
		// Music is restarted whenever it stops while alive, so the track loops.
		if(!dead)
		{	
			if(!musicPlayer.audio.isPlaying)
				musicPlayer.audio.Play();
			updateMovement();
		}
		else
		{
			// Living updates keep the music playing, so this check switches to the death sound
			// only once, on the first dead update.
			if(musicPlayer.audio.isPlaying)
			{
				musicPlayer.audio.Stop();
				deathSound.audio.Play();
			}
			// Death pictures advance 0.1 per update and stop before the index passes the last one,
			// sinking the hero half a pixel each update meanwhile.
			if(ddeath < destinyDeath.Count-1)
			{
				ddeath+=0.1f;
				Destiny = destinyDeath[(int)ddeath];
				charRect.y +=0.5f;
			}
			// Dying as a bat restores a 64x128 rect centred on the bat's rect and forces a fall to
			// the ground line below.
			if(isBat)
			{
				jumping = true;	
				onground = false;
				isBat = false;
				charRect = new Rect((charRect.x - (64 -charRect.width) /2),(charRect.y - (128 - charRect.height)/2),64,128);		
			}
			if(!onground)
			{
				yvel += 1;
				charRect.y +=(float)yvel;
				if(charRect.y > Screen.height*3/5)
				{
					onground = true;
					charRect.y = Screen.height*3/5;
				}
			}
		}
	}
}
