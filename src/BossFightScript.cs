/*
 * Runs a one-screen boss fight, updated each frame. Update moves the player, either as a human who
 * walks and jumps or as a bat that flies freely. It then keeps the player inside the screen,
 * ground, ceiling and the two side platforms, moves the thrown projectile, runs the boss's timed
 * attacks and applies damage. OnGUI draws the scene, the active hazard, both health bars and, once
 * the player's hp is gone, a retry button. The boss is a state machine on bossAttackMode with one
 * shared delay countdown, and each attack raises attackno until it reaches combolength.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]

public class BossFightScript : MonoBehaviour 
{
	public Texture2D bat;
	public Texture2D winstonCage;
	
	public Texture2D character;
	public GameObject musicPlayer;
	public GameObject deathSound;
	public GameObject transformsound;
	public Texture2D platform;
	public Texture2D smallfire;
	public Texture2D largefire;
	public Texture2D postlight1;
	public Texture2D postlight2;
	public Texture2D hpBG;
	public Texture2D hpFG;
	
	/// <summary>
	/// Frame counter for the projectile's animation. It steps by 0.1 per frame and is truncated to
	/// an index, so each sprite shows for about ten frames.
	/// </summary>
	public double batpic;
	
	public Texture2D bosshpFG;
	public Texture2D charBat;
	
 	
	public bool jumping;
	/// <summary>
	/// Vertical speed in pixels per frame for human form. GUI y grows downward, so negative values
	/// move up, and gravity adds 1 each frame while airborne.
	/// </summary>
	public double yvel;	
	public double rightBound;
	public double leftBound;
	public bool onground;
	public double moveinc;
	/// <summary>
	/// Frames left before another shot is allowed. Firing sets it to canshootmax and shootBat
	/// counts it down to 0.
	/// </summary>
	public int canshoot;
	public int canshootmax;
	public bool baton;
	/// <summary>
	/// Projectile speed per frame, signed by direction, so posbatv 12 gives +12 (right) or -12
	/// (left).
	/// </summary>
	public double batv;
	public double posbatv;
	/// <summary>
	/// 1 means facing right and -1 facing left. It selects the sprite lists and the projectile's
	/// sign.
	/// </summary>
	public int direction;
	public Rect platform1;
	public Rect platform2;
	public Rect charRect;
	public Rect batRect;
	/// <summary>
	/// ground starts at the bottom edge and ceiling ends at the top edge, both lying outside the
	/// screen, so overlapping either means the sprite has crossed that edge.
	/// </summary>
	public Rect ground;
	public Rect ceiling;
	
	public bool isBat;
	
	// Boss variables
	public Rect bossRect;
	/// <summary>
	/// 0 means the boss is waiting: no shield, and it can be hurt. 1 is the fire attack and 2 the
	/// light attack.
	/// </summary>
	public int bossAttackMode;
	public int delayFire;
	public int delayWait;
	public int delayLight;
	/// <summary>
	/// Shared countdown in frames for the current boss stage. It is reloaded from delayFire,
	/// delayLight or delayWait and reused as the scene-change timer after the boss dies.
	/// </summary>
	public int delay;
	public Texture2D en;
	
	public Rect smallFireRect;
	public Rect largeFireRect;
	public Rect lightRect1;
	public Rect lightRect2;
	
	/// <summary>
	/// 0 means no fire. 1 draws the small strip only, and 2 draws the large fire, which is the only
	/// fire stage checkDamage tests.
	/// </summary>
	public int fireOn;
	/// <summary>
	/// Stages 1 and 2 draw the first beam, 3 and 4 the second. Only stages 2 and 4 slide the beam
	/// in and deal damage.
	/// </summary>
	public int lightOn;
	
	public int attackno;
	/// <summary>
	/// Attacks chained before the boss returns to waiting. It starts at 2 and bossTakeDamage raises
	/// it as boss hp drops.
	/// </summary>
	public int combolength;
	
	public bool immune;
	public int immunetimer;
	public int maximmunetime;
	
	
	public int hp;
	/// <summary>
	/// Full pixel width of the health bar texture. Both bars are clipped to a fraction of this
	/// width.
	/// </summary>
	public float hpFGMaxWidth;
	public int bosshp;
	public int bossmoveinc;
	public bool bossjumping;
	public double bossyvel;
	/// <summary>
	/// Frames before the boss may jump again. It only counts down while the boss is not airborne.
	/// </summary>
	public int bossjumptimer;
	public int maxbossjumptimer;
	
	// Miscellaneous items
	public Texture2D background;
	public Rect backRect;
	public Texture2D shield;
	
	/// <summary>
	/// Each animation list pairs with the double after it, which steps by 0.1 per frame and is cast
	/// to an int to index the list.
	/// </summary>
	public List<Texture2D> batRight=new List<Texture2D>();
	public double bright;
	
	public List<Texture2D> batLeft=new List<Texture2D>();
	public double bleft;
	
	public List<Texture2D> destinyWalkRight=new List<Texture2D>();
	public double dwalkright;
	public List<Texture2D> destinyWalkLeft=new List<Texture2D>();	
	public double dwalkleft;
	
	public List<Texture2D> destinyDeath=new List<Texture2D>();	
	public double ddeath;
	
	public List<Texture2D> enWalkRight=new List<Texture2D>();
	public double enwr;
	public List<Texture2D> enWalkLeft=new List<Texture2D>();	
	public double enwl;
	
	public List<Texture2D> enDeath=new List<Texture2D>();	
	public double endea;
	
	public Rect winstonCageRect;
	
	public List<Texture2D> attackingPicsr=new List<Texture2D>();
	public List<Texture2D> attackingPicsl=new List<Texture2D>();
	public double attackpicno;
	public bool attacking;
	void Start () 
	{
		attacking=false;
		attackpicno=0;
		ddeath=0;
		dwalkright=0;
		dwalkleft=0;
		enwr=0;
		enwl=0;
		endea=0;
		
		combolength=2;
		attackno=0;
		// Keeps a 25 px margin on each side, matching leftBound.
		rightBound = Screen.width - 25;
		backRect=new Rect(0,0,1280,720);
		
		moveinc = 6;
		bossmoveinc = 2;
		leftBound = 25;
		
		canshootmax=60;
		canshoot=0;
		posbatv=12;
		direction=-1;
		baton=false;
		
		bossjumping=false;
		bossyvel=0;
		
		onground=true;
		isBat=false;
		
		hpFGMaxWidth=hpFG.width;
		
		// The boss starts centred horizontally, standing on the bottom edge, 64 wide and 128 tall.
		bossRect=new Rect((Screen.width-64)/2,Screen.height-128,64,128);
		
		// Both platforms are 250x50, flush with the left and right edges, with their tops 100 px
		// above mid-screen. At a height of 720 that puts y at 260.
		platform1=new Rect(0,Screen.height/2-100,250,50);
		platform2=new Rect(Screen.width-250,Screen.height/2-100,250,50);
		
		// The player starts two sprite widths left of the right bound, with feet on the bottom
		// edge.
		charRect=new Rect((float)(rightBound-(2*character.width)),Screen.height-character.height,character.width,character.height);
		batRect=new Rect(0,0,bat.width,bat.height);
		
		ground=new Rect(0,Screen.height, Screen.width,300);
		ceiling=new Rect(0,-50,Screen.width,50);
		
		// Boss
		bossAttackMode=0;		
		delayFire=100;
		delayLight=70;
		delayWait=300;
		// The fight opens in waiting mode, so the first attack comes after delayWait (300) frames.
		delay=delayWait;
		
		smallFireRect=new Rect(0,Screen.height-100,Screen.width,100);
		// Covers the screen from 50 px below the middle to the bottom. Its top y is also the
		// threshold updateBoss uses to choose between light and fire.
		largeFireRect=new Rect(0,Screen.height/2 +50,Screen.width,Screen.height/2 -50);
		// Both beams start mostly off-screen, to the left and above. startLight moves them back to
		// an off-screen start each time a light attack begins.
		lightRect1=new Rect(0-Screen.width+100,0,Screen.width,Screen.height/2-100);
		lightRect2=new Rect(250,0-Screen.height-100,Screen.width-500,Screen.height);
		
		fireOn=0;
		
		immune=false;
		immunetimer=0;
		maximmunetime=30;
		
		hp=150;
		bosshp=15;
		
		bossjumptimer=0;
		maxbossjumptimer=150;
		
		// These lists must hold at least one texture, or indexing throws.
		en=enWalkRight[0];
		character=destinyWalkLeft[0];
		
		bright=0;
		bleft=0;
	
		// The cage hangs from the underside of the left platform.
		winstonCageRect=new Rect(platform1.x+20,platform1.bottom,100,100);
		musicPlayer.audio.Play();
	}
	
	public virtual void  drawFire() 
	{
		// Stage 1 only draws a 100 px strip along the bottom. Damage comes from stage 2's larger
		// area.
		if (fireOn == 1)
			GUI.DrawTexture(smallFireRect,smallfire);
		else if(fireOn==2)
			GUI.DrawTexture(largeFireRect,largefire);
	}
	
	public virtual void  drawLight() 
	{
		if (lightOn == 1 || lightOn == 2)
			GUI.DrawTexture(lightRect1, postlight1);
		else if(lightOn == 3 || lightOn ==4 )
			GUI.DrawTexture(lightRect2, postlight2);
	}
	
	public virtual void  OnGUI()
	{
		// Background
		GUI.DrawTexture(backRect,background);
		
		// Items
		if(baton)
			GUI.DrawTexture(batRect,bat);
		GUI.DrawTexture(winstonCageRect,winstonCage);
		GUI.DrawTexture(platform1,platform);
		GUI.DrawTexture(platform2,platform);
		
		drawFire();
		drawLight();
		
		// Drawn 20 px larger than the boss on every side whenever it attacks. During that time
		// updateBat removes projectiles without calling bossTakeDamage.
		if (bossAttackMode != 0)
			GUI.DrawTexture(new Rect(bossRect.x-20,bossRect.y-20,104,168),shield);
		
		GUI.DrawTexture(bossRect,en);
		GUI.DrawTexture(charRect,character);
		
		// The inner group clips the bar texture to this width. For example, hp 90 gives 90/150, so
		// 60% of the full width shows.
		float barWidth=hp * hpFGMaxWidth/150;	
		float padding=20;
		
		GUI.BeginGroup(new Rect ((Screen.width-hpBG.width-padding),padding,hpBG.width,hpBG.height));
		GUI.DrawTexture  (new Rect (0,0,hpBG.width,hpBG.height),hpBG);
		GUI.BeginGroup  (new Rect (0,0,barWidth,hpFG.height));
		GUI.DrawTexture  (new Rect (0,0,hpFG.width,hpFG.height),hpFG);
		GUI.EndGroup ();
		GUI.EndGroup ();
		
		// The boss bar scales against 15 instead, so bosshp 10 shows two thirds of the bar.
		barWidth=bosshp*hpFGMaxWidth/15;
		
		GUI.BeginGroup(new Rect (padding,padding,hpBG.width,hpBG.height));
		GUI.DrawTexture  (new Rect (0,0,hpBG.width,hpBG.height),hpBG);
		GUI.BeginGroup  (new Rect (0,0,barWidth,hpFG.height));
		GUI.DrawTexture  (new Rect (0,0,hpFG.width,hpFG.height),bosshpFG);
		GUI.EndGroup ();
		GUI.EndGroup ();
		
		// Centres a 200x160 box on screen with a 150x100 button centred inside it, and the button
		// reloads the fight scene.
		if (hp<=0)
		{
			
			var w=200;
			var h=160;
			var x = Screen.width * 0.5f;
			var y = Screen.height * 0.5f;	
			var halfwidth = (int) (w*0.5f);
			var halfheight = (int) (h*0.5f);
			var wd=150;
			var ht=100;
			
			GUI.BeginGroup(new Rect(x-halfwidth,y-halfheight,w,h));
			GUI.Box(new Rect(0,0,w,h),"You died!");
			if(GUI.Button(new Rect((halfwidth-(wd*0.5f)),(halfheight-(ht*0.5f)),wd,ht),"Try Again?"))
				Application.LoadLevel("MiniBoss");
			
			
			GUI.EndGroup();
			
		}
		
	}
	
	/// <summary>
	/// Clamps x to the bounds, then resolves at most one vertical contact, checking ground,
	/// ceiling, the left platform and the right platform in that order. In bat form the position is
	/// corrected but onground and jumping are left alone, so flying carries on.
	/// </summary>
	public virtual void  checkInBounds()
	{
		if (charRect.x < leftBound) 
			charRect.x = (float)leftBound;
		else if (charRect.x > (rightBound-charRect.width)) 
			charRect.x = (float)(rightBound-charRect.width);
		
		if (charRect.Overlaps(ground))
		{	
			charRect.y = Screen.height-charRect.height;
			if(!isBat)
			{
				yvel = 0;
				onground = true;
				jumping = false;
			}
		}
		else if (charRect.Overlaps(ceiling))
		{
			charRect.y = 0;
			if(!isBat)
				yvel = 0;
		}
		else if (charRect.Overlaps(platform1))
		{
			// If the sprite's top is below the platform's top and its left edge plus one step is
			// still short of the platform's right edge, it has hit the underside and is pushed
			// below. If its left edge is within one step of the right edge, it is pushed out to
			// that side. Otherwise it lands on top.
			if(charRect.y > platform1.y && charRect.x+moveinc < platform1.right)
			{
				charRect.y = platform1.bottom;
				yvel=0;
			}
			else if (charRect.x+moveinc >= platform1.right)
				charRect.x = platform1.right;
			else
			{
				charRect.y = platform1.y-charRect.height;
				if(!isBat)
				{
					onground = true;
					jumping = false;
					yvel = 0;
				}
			}
		}
		else if (charRect.Overlaps(platform2))
		{
			// Mirrors the left-platform case, using the player's right edge against the platform's
			// left edge.
			if(charRect.y > platform2.y && charRect.right-moveinc > platform2.x)
			{
				charRect.y = platform2.bottom;
				yvel=0;
			}
			else if (charRect.right-moveinc <= platform2.x)
				charRect.x = platform2.x-charRect.width;
			else
			{
				charRect.y = platform2.y-charRect.height;
				if(!isBat)
				{
					onground = true;
					jumping = false;
					yvel = 0;
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// Pressing B toggles form. Human to bat shrinks the rect to 64x64 around its old centre, so a
	/// 64x128 rect at y 500 becomes y 532. Bat to human grows it back to 64x128, keeping the
	/// horizontal centre and the top edge, and starts a fall. The transform sound is not restarted
	/// while it is still playing.
	/// </summary>
	public virtual void  becomeBat()
	{
		if (Input.GetKeyDown("b")) 
		{
			if(!transformsound.audio.isPlaying)
				transformsound.audio.Play();
			//Bat to Human
			if(isBat)
			{
				//transform back
				jumping=true;
				onground=false;
				isBat=false;
				charRect=new Rect(charRect.x-(64-charRect.width)/2,charRect.y,64,128);
				if(direction==1)
					character=destinyWalkRight[(int)dwalkright];
				else
					character=destinyWalkLeft[(int)dwalkleft];
			}
			//Human to Bat
			else
			{
				//transform to bat
				attacking=false;
				isBat=true;
				yvel=0;
				onground=false;
				charRect=new Rect(charRect.x+(charRect.width-64)/2,charRect.y+(charRect.height-64)/2,64,64);
			}
		}		
	}
	
	/// <summary>
	/// Must run before checkInBounds each frame, since it moves the rect and checkInBounds then
	/// corrects it.
	/// </summary>
	public virtual void  updateMovement()
	{
		becomeBat();
		
		////////////******Human form******/////////////////////
		if (!isBat) 
		{
			if(attacking)
			{
				// The attack plays at 0.2 frames per update. It stops on the last picture and
				// hands sprite control back to the walk code.
				attackpicno+=0.2f;
				if(attackpicno>=attackingPicsr.Count)
				{
					attackpicno=attackingPicsr.Count-1;
					attacking=false;
				}
				if(direction==1)
					character=attackingPicsr[(int)attackpicno];
				else
					character=attackingPicsl[(int)attackpicno];
			}
			
			//Check for character fall
			if (!onground) 
				yvel += 1;
			
			//Check For Jumping
			if (!jumping && Input.GetKeyDown(KeyCode.UpArrow)) 
			{
				jumping = true;
				yvel = -25;
				onground = false;
			}
			
			//Check Right arrow key 
			if (Input.GetKey(KeyCode.RightArrow)) 
			{			
				charRect.x = (float)(charRect.x + moveinc);
				direction = 1;
				
				//Fall when walking off the platform edge
				if (charRect.x > platform1.right && charRect.x-moveinc <= platform1.right && charRect.bottom <= platform1.top)
					onground = false;
				
				if(!attacking)
				{
					dwalkright+=0.1f;
					if(dwalkright>destinyWalkRight.Count-1)
						dwalkright=0;
					character=destinyWalkRight[(int)dwalkright];
				}
			}
			//Check Left Arrow Key
			else if (Input.GetKey(KeyCode.LeftArrow)) 
			{
				
				charRect.x = (float)(charRect.x - moveinc);
				direction = -1;
				
				//Fall when walking off the platform edge
				if (charRect.right < platform2.x && charRect.right+moveinc >= platform2.x && charRect.bottom <= platform2.top)
					onground = false;
				
				if(!attacking)
				{
					dwalkleft+=0.1f;
					if(dwalkleft>destinyWalkLeft.Count-1)
						dwalkleft=0;
					character=destinyWalkLeft[(int)dwalkleft];
				}
			}
			
			charRect.y = (float)(charRect.y + yvel);
			
		}
		
		////////////******Bat form******/////////////////////
		else 
		{
			//Up Arrow
			if (Input.GetKey(KeyCode.UpArrow)) 
				charRect.y = (float)(charRect.y - moveinc);
			//Down Arrow
			else if (Input.GetKey(KeyCode.DownArrow)) 
				charRect.y = (float)(charRect.y + moveinc);
		
			//Right Arrow
			if (Input.GetKey(KeyCode.RightArrow)) 
			{
				charRect.x = (float)(charRect.x + moveinc);
				direction = 1;
			}
			//Left Arrow
			else if (Input.GetKey(KeyCode.LeftArrow)) 
			{
				charRect.x = (float)(charRect.x - moveinc);
				direction = -1;
			}
			
			//Bat animation
			if(direction==1)
			{
				bright+=0.1f;
				if(bright>=batRight.Count)
					bright=0;
				character=batRight[(int)bright];
			}
			else
			{
				bleft+=0.1f;
				if(bleft>=batLeft.Count)
					bleft=0;
				character=batLeft[(int)bleft];
			}
			
		}
	}
	
	public virtual void  shootBat()
	{
		// Only human form can throw, and only once the cooldown is 0. The projectile starts at the
		// player's top-left and takes the facing sign.
		if (Input.GetKeyDown(KeyCode.Space) && canshoot == 0 && !isBat) 
		{
			attacking=true;
			attackpicno=0;
			baton = true;
			
			if (direction == -1)
				batRect.x=charRect.x;
			else
				batRect.x=charRect.x;
			
			batRect.y = charRect.y;
			batv = posbatv * direction;
			canshoot = canshootmax;
		}
		
		// The cooldown decrements in the same frame it is set, so the next throw is possible 60
		// frames later, in either form.
		if (canshoot != 0)
			canshoot--;	
	}
	
	/// <summary>
	/// Every hit costs 1. When hp reaches 10, 5 and 0, combolength grows, so combos go from 2
	/// attacks to 3 and then 4. At 0 the boss is forced back to mode 0.
	/// </summary>
	public virtual void  bossTakeDamage()
	{
		bosshp--;
		
		if (bosshp % 5 == 0)
			combolength++;
		
		if (bosshp <= 0) {
			bossAttackMode=0;
		}
	}
	
	/// <summary>
	/// The projectile reuses the bat-form sprite lists, chosen by the sign of batv. It ends on
	/// touching the boss, but only hurts it in mode 0, or when it leaves either side of the screen.
	/// </summary>
	public virtual void  updateBat()
	{
		if (baton) 
		{
			if(batv>0)
			{
				batpic+=0.1f;
				if(batpic>=batRight.Count)
					batpic=0;
				bat=batRight[(int)batpic];
			}
			else
			{
				batpic+=0.1f;
				if(batpic>=batLeft.Count)
					batpic=0;
				bat=batLeft[(int)batpic];
			}
			batRect.x = (float)(batRect.x + batv);
			
			if (batRect.Overlaps(bossRect)) 
			{
				baton = false;
				if (bossAttackMode ==0) 
				{
					bossTakeDamage();	
				}
			}
			else if (batRect.x + bat.width < 0) 
			{
				baton = false;
			}
			else if (batRect.x > Screen.width) 
			{
				baton = false;
			}			
		}		
	}
	
	/// <summary>
	/// The first fire stage lasts delayFire frames. Each start counts one attack toward
	/// combolength.
	/// </summary>
	public virtual void  startFire()
	{
		attackno++;
		bossAttackMode = 1;
		delay = delayFire;
		fireOn = 1;
	}
	
	public virtual void  startWait()
	{
		attackno = 0;
		bossAttackMode = 0;
		delay = delayWait;
	}
	
	/// <summary>
	/// The light attack also uses delayFire for its first stage. Later stages use delayLight.
	/// </summary>
	public virtual void  startLight()
	{
		attackno++;
		bossAttackMode = 2;
		delay = delayFire;
		lightOn = 1;
		lightRect1.x = 0-lightRect1.width+100;
		lightRect2.y = 0-lightRect2.height+100;
	}
		
	
	/// <summary>
	/// 10 hp per hit, so 150 hp survives 14 hits. Immunity begins at once so the same contact is
	/// not counted again next frame.
	/// </summary>
	public virtual void  takeDamage()
	{
		immune=true;
		immunetimer=maximmunetime;
		hp -= 10;
	}
	
	/// <summary>
	/// While vulnerable, touching the boss hurts only when it is attacking. Otherwise only the
	/// hazard of the current mode and stage is tested. While immune, the timer counts down from 30
	/// and vulnerability returns when it reaches 0.
	/// </summary>
	public virtual void  checkDamage()
	{
		if(!immune)
		{
			
		
			if (charRect.Overlaps(bossRect) && bossAttackMode!=0) 
			{
				takeDamage();
			}
			else if (bossAttackMode == 1) 
			{
				if(fireOn == 2 && charRect.Overlaps(largeFireRect))
				{
					takeDamage();
				}
			}
			else if (bossAttackMode == 2)
			{
				if(lightOn == 2)
				{
					if(charRect.Overlaps(lightRect1))
					{
						takeDamage();
					}
				}
				else if(lightOn ==4)
				{
					if(charRect.Overlaps(lightRect2))
					{
						takeDamage();
					}	
				}
			}
		}
		else
		{
			immunetimer--;
			if(immunetimer==0)
				immune=false;
		}
	}
	
	/// <summary>
	/// Applies the boss's vertical speed itself, then handles ground landing and platform underside
	/// and side contacts. No case stands the boss on a platform top, so from above it keeps falling
	/// to the ground.
	/// </summary>
	public virtual void  checkBossInBounds()
	{
		//Make the boss fall
		if (bossjumping) 
			bossyvel += 1;
		bossRect.y = (float)(bossRect.y + bossyvel);
		
		if (bossRect.Overlaps(ground)) 
		{
			bossjumping = false;
			bossRect.y = ground.y-bossRect.height;
			bossyvel = 0;
		}
		else if (bossRect.Overlaps(platform1))
		{
			
			if(bossRect.y > platform1.y && bossRect.x+bossmoveinc < platform1.right)
			{
				bossRect.y = platform1.bottom;
				bossyvel=0;
			}
			else if (bossRect.x+bossmoveinc >= platform1.right)
				bossRect.x = platform1.right;
		}
		else if (bossRect.Overlaps(platform2))
		{
			
			if(bossRect.y > platform2.y && bossRect.right-bossmoveinc > platform2.x)
			{
				bossRect.y = platform2.bottom;
				bossyvel=0;
			}
			else if (bossRect.right-bossmoveinc <= platform2.x)
				bossRect.x = platform2.x-bossRect.width;
		}
	}
	
	/// <summary>
	/// Steps bossmoveinc (2 px) toward the player's x each frame. It jumps with the same -25
	/// impulse as the player when the player's feet are higher, at most once per 150 grounded
	/// frames. In modes 1 and 2 this is the boss's only path to checkBossInBounds.
	/// </summary>
	public virtual void  moveTowardsChar()
	{
		//Move towards character
		if (charRect.x > bossRect.x) {
			bossRect.x += bossmoveinc;
			
			enwr+=0.1f;
			if(enwr>enWalkRight.Count-1)
				enwr=0;
			en=enWalkRight[(int)enwr];
		}
		else 
		{
			bossRect.x -= bossmoveinc;
			
			enwl+=0.1f;
			if(enwl>enWalkLeft.Count-1)
				enwl=0;
			en=enWalkLeft[(int)enwl];
		}
        
        //Jump when the character is higher

        if (!bossjumping){
			if (bossjumptimer==0){
				if (charRect.bottom < bossRect.bottom){
					bossjumping = true;
					bossyvel = -25;
					bossjumptimer = maxbossjumptimer;
				}
			}
			else
				bossjumptimer--;
		}
		
		checkBossInBounds();


	}
	
	public virtual void  updateBoss()
	{
		if (bossAttackMode == 0) 
		{
			checkBossInBounds();
			if (delay == 0) 
			{
				// Feet at or above the top of the large fire area mean that fire could not overlap
				// the player, so the light attack is chosen instead.
				if(charRect.bottom<=largeFireRect.y)
				{
					startLight();
				}
				else
				{
					startFire();
				}
			}
			else
				delay--;
		}
		else if (bossAttackMode == 1) 
		{
			//If it is attacking with fire, boss will move towards the character
			moveTowardsChar();

			// The fire runs stage 1 and then stage 2, each for delayFire frames. When it ends, the
			// boss either returns to waiting, once attackno reaches combolength, or starts the
			// next attack.
			if (delay == 0) 
			{
				if (fireOn == 1) 
				{
					fireOn = 2;
					delay = delayFire;
				}
				else 
				{
					fireOn = 0;
					if (attackno == combolength) 
					{
						startWait();
					}
					else 
					{
						if(charRect.bottom<=largeFireRect.y)
						{
							startLight();
						}
						else
						{
							startFire();
						}
					}
				}
			}
			else
				delay--;
		}
		else if (bossAttackMode == 2)
		{
			moveTowardsChar();
			// During stages 2 and 4 a beam slides in by 2 × its size / delayLight per frame until
			// it reaches 0. For a 1280-wide screen that is about 36.6 px per frame, covering the
			// 1180 px in about 33 of the 70 frames.
			if(lightOn==2)
			{
				if(lightRect1.x<0)
					lightRect1.x=lightRect1.x+(((lightRect1.width)/delayLight)*2);
			}
			else if(lightOn==4)
			{
				if(lightRect2.y<0)
					lightRect2.y=lightRect2.y+(((lightRect2.height)/delayLight)*2);
			}
			
			// The light runs stage 1 (delayFire) and then stages 2, 3 and 4 (delayLight each).
			// After stage 4 the same combo rule as fire applies.
			if(delay==0)
			{
				if(lightOn==1)
				{
					lightOn=2;
					delay=delayLight;
				}
				else if(lightOn==2)
				{
					lightOn=3;
					delay=delayLight;
				}
				else if(lightOn==3)
				{
					lightOn=4;
					delay=delayLight;
				}
				else if(lightOn==4)
				{
					lightOn=0;
					if(attackno==combolength)
						startWait();
					else
					{
						if(charRect.bottom<=largeFireRect.y)
						{
							startLight();
						}
						else
						{
							startFire();
						}
					}
				}
					
			}
			else
				delay--;
			
		}
		
	}
	
	/// <summary>
	/// Boss death is tested first, so if both sides reach zero the boss-death branch wins. During
	/// normal play, damage is checked only after every position has been updated for the frame.
	/// </summary>
	public virtual void  Update()
	{
		if(bosshp<=0)
		{
			
			updateMovement();
			checkInBounds();
			shootBat();
			updateBat();
			////////boss death/////
		
			if(endea<enDeath.Count-1)
			{
				// delay is held at 50 while the death frames play, so the 50-frame countdown to
				// the next scene starts only after the last frame.
				endea+=0.1f;
				en=enDeath[(int)endea];
				delay=50;
				bossRect.y+=0.5f;
			}
			else
			{
				if(delay==0)
					Application.LoadLevel("PostHunterCutscene");
				delay--;
			}
		}
		else if(hp>0)
		{
			if(!musicPlayer.audio.isPlaying)
				musicPlayer.audio.Play();
			updateMovement();
			checkInBounds();
			shootBat();
			updateBat();
			updateBoss();
			checkDamage();
		}
		else
		{
			// The test on isPlaying makes the music stop and the death sound start only once.
			if(musicPlayer.audio.isPlaying)
			{
				musicPlayer.audio.Stop();
				deathSound.audio.Play();	
			}
			
			//Falling animation
			if(ddeath<destinyDeath.Count-1)
			{
				ddeath+=0.1f;
				character=destinyDeath[(int)ddeath];
				charRect.y+=0.5f;
			}
			
			// Clears bat form and shifts the rect the way becomeBat does, but does not resize it.
			if(isBat)
			{
				//transform back
				jumping=true;
				onground=false;
				isBat=false;
				charRect.x=charRect.x-(64-charRect.width)/2;
				charRect.y=charRect.y-(128-charRect.height)/2;
				
			}
			//Fall ground
			if(!onground)
			{
				yvel += 1;
				charRect.y += (float)yvel;
				checkInBounds();
			}
			
			checkBossInBounds();
		}
	}
	
	public virtual void  Main()
	{
	}
}
