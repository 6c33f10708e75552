/*
 * Runs a side-view boss fight drawn with immediate-mode GUI: each Update moves the player in
 * walking or bat form, resolves collisions, fires and moves a bat projectile, advances the boss's
 * phase machine and applies contact damage, and OnGUI then draws everything from the rects and
 * textures those steps left behind. Player, boss, bat and spikes are axis-aligned Rects tested
 * against each other, a platform, an off-screen ground strip and a ceiling strip. Animations use
 * fractional double counters cast to int to pick a sprite. When the boss's health runs out, Update
 * plays its death and loads the next scene; when the player's does, a death sequence runs and
 * OnGUI offers a restart.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinalBossFightScript : MonoBehaviour {

	public Texture2D bat;
	public double batpic = 0;
	public Texture2D character;
	public Texture2D winstonCage;
	public GameObject musicPlayer;
	public GameObject deathSound;
	public GameObject transformsound;

	public Texture2D platform; 
	public Texture2D hpBG;
	public Texture2D hpFG;
	public Texture2D bosshpFG;
	public Texture2D charBat;
	public Texture2D spikePic;
	public Texture2D en;

	
	/// <summary>
	/// True from a jump press until landing, which blocks a second jump in mid-air.
	/// </summary>
	public bool jumping;
	/// <summary>
	/// Vertical speed in pixels per frame; negative is upward because GUI y grows downward.
	/// </summary>
	public double yvel;
	public double rightBound;
	public double leftBound;
	public bool onground;
	public double moveinc;
	/// <summary>
	/// Frames left before another bat can be fired; 0 means ready.
	/// </summary>
	public int canshoot;
	public int canshootmax;
	/// <summary>
	/// Whether the bat projectile is in flight, and so drawn, moved and able to hit.
	/// </summary>
	public bool baton;
	
	/// <summary>
	/// Signed horizontal speed of the bat, set from posbatv times direction when fired.
	/// </summary>
	public double batv; 
	public double posbatv;
	/// <summary>
	/// 1 when facing right, -1 when facing left; it picks sprites and the bat's direction.
	/// </summary>
	public int direction;
	
	public Rect platform1;
	public Rect platform2;
	public Rect charRect;
	public Rect batRect;
	/// <summary>
	/// ground and ceiling sit just outside the screen, so overlapping one means a rect has crossed
	/// the bottom or top edge.
	/// </summary>
	public Rect ground;
	public Rect ceiling;
	
	public Rect bossRect;
	public bool isBat;
	/// <summary>
	/// Current phase of the boss state machine in updateBoss, 0 to 6; phase 0 also makes contact
	/// with the boss harmless in checkDamage.
	/// </summary>
	public int bossAttackMode;
	public int delayPunch;
	public int delayWait;
	/// <summary>
	/// Frame countdown shared by every boss phase; each transition reloads it for the next phase.
	/// </summary>
	public int delay;

	/// <summary>
	/// How many spike rects startSpikes drops at once; it grows as the boss loses health.
	/// </summary>
	public int spikes;
	
	public bool immune;
	/// <summary>
	/// Frames of invulnerability left after a hit.
	/// </summary>
	public int immunetimer;
	public int maximmunetime;

	public int hp;
	/// <summary>
	/// Full pixel width of the health fill, scaled in OnGUI for both bars.
	/// </summary>
	public float hpFGMaxWidth;
	
	public int bosshp;

	public int bossmoveinc;
	public bool bossjumping;
	public double bossyvel;
	public int bossjumptimer;
	public int maxbossjumptimer;
	
	public int dirpunch;

	//spikes
	public Rect spikeRect1;
	public Rect spikeRect2;
	public Rect spikeRect3;
	public Rect spikeRect4;
	public Rect spikeRect5;
	public Rect spikeRect6;
	public Rect spikeRect7;
	public bool spikeRect1on;
	public bool spikeRect2on;
	public bool spikeRect3on;
	public bool spikeRect4on;
	public bool spikeRect5on;
	public bool spikeRect6on;
	public bool spikeRect7on;
	/// <summary>
	/// Fall speed shared by all active spikes, so they drop in step.
	/// </summary>
	public double spikevel;
	public int delaySpikes;
	
	//background
	public Texture2D background;
	public Rect backRect;
	public int saveX;
	public int saveY;

	//bat

	public List<Texture2D> batRight;
	/// <summary>
	/// Frame counters like this one add a small step each frame and are cast to int to index their
	/// list, so one sprite shows for several frames.
	/// </summary>
	public double bright=  0;
	public List<Texture2D> batLeft;
	public double bleft = 0;
	
	//destiny movements
	public List<Texture2D> destinyWalkRight;
	public double dwalkright = 0; 
	public List<Texture2D> destinyWalkLeft;
	public double dwalkleft = 0;
	public List<Texture2D> destinyDeath;
	public double ddeath = 0;

	//gregor
	public List<Texture2D> enWalkRight;
	public double enwr = 0;
	public List<Texture2D> enWalkLeft;
	public double enwl = 0;
	public List<Texture2D> enPunchRight;
	public double enpr = 0;
	public List<Texture2D> enPunchLeft;
	public double enpl = 0;
	public List<Texture2D> enDeath;
	public double endea = 0;
	public List<Texture2D> enTP;
	public double tpnum = 0;
	public Texture2D shadow;
	/// <summary>
	/// Marks where the boss reappears at the end of its teleport phase.
	/// </summary>
	public Rect shadowRect;

	public Rect winstonCageRect;

	public List<Texture2D> attackingPicsr;
	public List<Texture2D> attackingPicsl;
	public double attackpicno;
	public bool attacking;


	void Start () {

		attacking = false;
		attackpicno = 0;
		dwalkright = 0;
		dwalkleft = 0;
		ddeath = 0;
		enwr = 0;
		enwl = 0;
		batpic = 0;
		enpr = 0;
		enpl = 0;
		endea = 0;
		bright = 0;
		bleft = 0;
		
		spikes = 1;
		// Walls are 25 pixels in from each screen edge.
		rightBound = Screen.width - 25;
		moveinc = 6;
		bossmoveinc = 2;
		leftBound = 25;
		canshootmax = 60;
		canshoot = 0;
		posbatv = 12;
		direction = -1;
		baton = false;
		bossjumping = false;
		bossyvel = 0;
		onground = true;
		isBat = false;
		// Both bars in OnGUI are cut from this same full width.
		hpFGMaxWidth = hpFG.width;
		
		backRect = new Rect(0, 0, 1280, 720);
		bossRect = new Rect( (Screen.width - 64)/2, Screen.height - 128, 64, 128);
		shadowRect = new Rect( (Screen.width - 64)/2, Screen.height - 128, 64, 128);
		platform1 = new Rect(Screen.width/2 - 200, Screen.height/2+50, 400, 50);
		
		// Uses the size of the texture assigned in the inspector; character is swapped for the
		// first walk sprite only further down.
		charRect = new Rect((float)(rightBound - 2*character.width), Screen.height - character.height, character.width, character.height);
		
		batRect = new Rect(0, 0, bat.width, bat.height);
		// The ground strip begins at Screen.height, so a rect overlaps it only once its bottom
		// passes the screen's bottom edge.
		ground = new Rect(0, Screen.height, Screen.width, 300);
		ceiling = new Rect(0, -50, Screen.width, 50);

		bossAttackMode = 0;
		delayPunch = 100;
		delayWait = 150;
		// The fight opens in phase 0, waiting delayWait frames before the first chase.
		delay = delayWait;

		immune = false;
		immunetimer = 0;
		maximmunetime = 30;
		
		hp = 150;
		bosshp = 30;
		
		bossjumptimer = 0;
		maxbossjumptimer = 50;
		
		spikeRect1 = new Rect(0, 0, 100, 200);
		spikeRect2 = new Rect(0, 0, 100, 200);
		spikeRect3 = new Rect(0, 0, 100, 200);
		spikeRect4 = new Rect(0, 0, 100, 200);
		spikeRect5 = new Rect(0, 0, 100, 200);
		spikeRect6 = new Rect(0, 0, 100, 200);
		spikeRect7 = new Rect(0, 0, 100, 200);
		spikeRect1on = false;
		spikeRect2on = false;
		spikeRect3on = false;
		spikeRect4on = false;
		spikeRect5on = false;
		spikeRect6on = false;
		spikeRect7on = false;
		spikevel = 0;
		delaySpikes = 50;

		en = enWalkRight[0];
		character = destinyWalkLeft[0];


		// The cage hangs centred under the platform, its top at the platform's bottom.
		winstonCageRect = new Rect(platform1.x + platform1.width/2 - 50,
		                         platform1.bottom, 100, 100);

		musicPlayer.audio.Play();

		tpnum = 0;

	}

	/// <summary>
	/// Draws back to front: background, cage, bat, platform, spikes, boss, teleport shadow and
	/// player, so later textures cover earlier ones.
	/// </summary>
	void OnGUI() {
		GUI.DrawTexture(backRect, background);
		GUI.DrawTexture(winstonCageRect, winstonCage);
		if (baton)
			GUI.DrawTexture(batRect, bat);
		GUI.DrawTexture(platform1, platform);
		if (spikeRect1on)
			GUI.DrawTexture(spikeRect1, spikePic);
		if (spikeRect2on)
			GUI.DrawTexture(spikeRect2, spikePic);
		if (spikeRect3on)
			GUI.DrawTexture(spikeRect3, spikePic);
		if (spikeRect4on)
			GUI.DrawTexture(spikeRect4, spikePic);
		if (spikeRect5on)
			GUI.DrawTexture(spikeRect5, spikePic);
		if (spikeRect6on)
			GUI.DrawTexture(spikeRect6, spikePic);
		GUI.DrawTexture(bossRect, en);
		if (bossAttackMode == 5)
			GUI.DrawTexture(shadowRect, shadow);
		GUI.DrawTexture(charRect, character);

		// The fill is clipped by a group whose width is proportional to health: with hp 75 of 150
		// only half of hpFG shows.
		float cutout = hp*hpFGMaxWidth/150;
		int padding = 20;
		GUI.BeginGroup(new Rect(Screen.width-hpBG.width-padding, padding, hpBG.width, hpBG.height));
		GUI.DrawTexture(new Rect(0, 0, hpBG.width, hpBG.height), hpBG);
		GUI.BeginGroup(new Rect(0, 0, cutout, hpFG.height));
		GUI.DrawTexture(new Rect(0, 0, hpFG.width, hpFG.height), hpFG);
		GUI.EndGroup();
		GUI.EndGroup();

		// The boss bar uses the same clip with 30 as full health, drawn at the top left while the
		// player's sits at the top right.
		cutout = bosshp*hpFGMaxWidth/30;
		GUI.BeginGroup(new Rect(padding, padding, hpBG.width, hpBG.height));
		GUI.DrawTexture(new Rect(0, 0, hpBG.width, hpBG.height), hpBG);
		GUI.BeginGroup(new Rect(0, 0, cutout, hpFG.height));
		GUI.DrawTexture(new Rect(0, 0, hpFG.width, hpFG.height), bosshpFG);
		GUI.EndGroup();
		GUI.EndGroup();

		
		// Reloading the FinalBoss scene starts the fight over from Start.
		if (hp <= 0) {
			int w = 200;
			int h = 160;
			float midx = Screen.width *0.5f;
			float midy = Screen.height*0.5f;
			int halfwidth = (int)(w * 0.5f);
			int halfheight = (int)(h * 0.5f);
			GUI.BeginGroup (new Rect (midx - halfwidth, midy - halfheight, w, h));
			GUI.Box (new Rect (0, 0, w, h), "You died!");

			int buttonwidth = 150;
			int buttonheight = 100;

			if (GUI.Button (new Rect(halfwidth - (buttonwidth*0.5f), halfheight - (buttonheight*0.5f), buttonwidth, buttonheight), "Try Again?")){
				Application.LoadLevel("FinalBoss");
			}

			GUI.EndGroup ();
		}

	}

	/// <summary>
	/// Pushes the player rect back inside the walls, above the ground, below the ceiling and out of
	/// the platform after movement, and ends a jump on landing. Only the first of ground, ceiling
	/// and platform that overlaps is handled in a frame.
	/// </summary>
	void checkInBounds() {
		if (charRect.x < leftBound) {
			charRect.x = (float)leftBound;
		}
		else if (charRect.x > rightBound -charRect.width) {
			charRect.x = (float)(rightBound - charRect.width);
		}

		if (charRect.Overlaps (ground)) {
			charRect.y = Screen.height - charRect.height;
			// In bat form the rect is still clamped, but the jump flags are left alone because bat
			// flight ignores them.
			if (!isBat) {
				yvel = 0;
				onground = true;
				jumping = false;
			}
		}
		else if (charRect.Overlaps (ceiling)) {
			charRect.y = 0;
			if (!isBat) {
				yvel = 0;
			}
		}
		else if (charRect.Overlaps (platform1)) {
			// The moveinc margin tells side contact from vertical contact: one horizontal step
			// pushes the rect at most moveinc past a platform edge, so deeper horizontal overlap
			// means the player came from above or below.
			if (charRect.y > platform1.y &&
			    charRect.x + moveinc < platform1.right &&
			    charRect.right - moveinc > platform1.x) {
				// Below the platform's top and well inside it horizontally means a head bump from
				// underneath, so the rect is set just under the platform.
				charRect.y = platform1.bottom;
				yvel = 0;
			}
			else if (charRect.right - moveinc <= platform1.x) {
				charRect.x = platform1.x - charRect.width;
			}
			else if (charRect.x + moveinc >= platform1.right) {
				charRect.x = platform1.right;
			}
			else {
				// The remaining case is landing on top.
				charRect.y = platform1.y - charRect.height;
				if (!isBat) {
					onground = true;
					jumping = false;
					yvel = 0;
				}
			}
		}
	}

	/// <summary>
	/// Toggles bat form on a B press, resizing the rect about its centre: a 64x128 rect at y 100
	/// becomes 64x64 at y 132, and changing back moves y up by 32 again. Leaving bat form sets
	/// jumping and clears onground, so gravity takes over at once.
	/// </summary>
	void becomeBat() {
		if (Input.GetKeyDown ("b")) {
			if (!transformsound.audio.isPlaying)
				transformsound.audio.Play();
			if (isBat) {
				jumping = true;
				onground = false;
				isBat = false;
				charRect = new Rect(charRect.x - (64 - charRect.width)/2,
				                    charRect.y - (128 - charRect.height)/2,
				                    64, 128);
				if (direction == 1)
					character = destinyWalkRight[(int)dwalkright];
				else
					character = destinyWalkLeft[(int)dwalkleft];
			}
			else {
				// Any shot animation is dropped, as bat form uses its own flight sprites.
				attacking = false;
				isBat = true;
				yvel = 0;
				onground = false;
				charRect = new Rect(charRect.x + (charRect.width - 64)/2,
				                    charRect.y + (charRect.height - 64)/2,
				                    64, 64);
			}
		}

	}

	/// <summary>
	/// Reads the arrow keys each frame. Walking form falls under a gravity of 1 pixel per frame per
	/// frame and jumps at -25, rising for about 25 frames; bat form flies in four directions
	/// without gravity.
	/// </summary>
	void updateMovement() {
		becomeBat ();
		if (!isBat) {
			if (!onground)
				yvel+=1;

			if (!jumping && Input.GetKeyDown("up")) {
				jumping = true; 
				yvel = -25; 
				onground = false;
			}

			if (attacking) {
				// The shot animation advances one sprite every five frames and stops on its last
				// one, clearing attacking so walk sprites return.
				attackpicno += .2f;
				if (attackpicno >= attackingPicsr.Count) {
					attackpicno = (float) attackingPicsr.Count - 1;
					attacking = false;
				}
				if (direction == 1)
					character = attackingPicsr[(int)attackpicno];
				else
					character = attackingPicsl[(int)attackpicno];
			}

			if (Input.GetKey("right")) {
				charRect.x = (float)(charRect.x + moveinc);
				direction = 1;
				// Stepping right past the platform's right edge while standing on it starts a
				// fall; the previous-x test makes this fire only on the crossing frame.
				if (charRect.x > platform1.right && charRect.x - moveinc <= platform1.right &&
				    charRect.bottom <= platform1.top) {
					onground = false;
				}
				if (!attacking) {
					// Advancing 0.1 per frame shows each walk sprite for ten frames before
					// wrapping to the first.
					dwalkright+=0.1f;
					if (dwalkright > destinyWalkRight.Count - 1)
						dwalkright = 0;
					character = destinyWalkRight[(int)dwalkright];
				}
			}
			else if (Input.GetKey("left")) {
				charRect.x = (float)(charRect.x - moveinc);
				direction = -1;
				if (charRect.right < platform1.x && charRect.right + moveinc >= platform1.x &&
				    charRect.bottom <= platform1.top) {
					onground = false;
				}
				if (!attacking) {
					dwalkleft+=0.1f;
					if (dwalkleft > destinyWalkLeft.Count - 1)
						dwalkleft = 0;
					character = destinyWalkLeft[(int)dwalkleft];
				}
			}
			// Vertical speed is applied after horizontal movement, and checkInBounds then corrects
			// any overlap.
			charRect.y = (float)(charRect.y + yvel);
		}
		else {
			if (Input.GetKey("up")) {
				charRect.y = (float)(charRect.y - moveinc);
			}
			else if (Input.GetKey("down")) {
				charRect.y = (float)(charRect.y + moveinc);
			}
			
			if (Input.GetKey("right")) {
				charRect.x = (float)(charRect.x + moveinc);
				direction = 1; 
			}
			else if (Input.GetKey("left")) {
				charRect.x = (float)(charRect.x - moveinc);
				direction = -1;
			}

			// The wings keep flapping even when no key is held.
			if (direction == 1) {
				bright+= 0.1f;
				if(bright >= batRight.Count)
						bright = 0;
				character = batRight[(int)bright];
			}
			else {
				bleft+= 0.1f;
				if(bleft >= batLeft.Count)
					bleft = 0;
				character = batLeft[(int)bleft];
			}			    
		}
	}
	
	/// <summary>
	/// Fires on a space press only when the cooldown is zero and the player is not a bat. The bat
	/// starts at the player's position moving 12 pixels per frame in the facing direction; canshoot
	/// is reloaded to 60 and drops by one per call, so shots are at least 60 frames apart.
	/// </summary>
	void shootBat() {
		if (Input.GetKeyDown ("space") && canshoot == 0 && !isBat) {
			attacking = true;
			attackpicno = 0;
			baton = true;
			if (direction == -1)
				batRect.x = charRect.x;
			else
				batRect.x = charRect.x;
			batRect.y = charRect.y;
			batv = posbatv*direction;
			canshoot = canshootmax;
		}
		if (canshoot != 0)
			canshoot--;
	}

	/// <summary>
	/// Each bat hit removes one boss health point. Every multiple of 5 adds a spike, so there are
	/// two at 25 and seven at 0; every multiple of 10 adds a pixel to boss speed, reaching 5 at 0.
	/// At zero the phase returns to 0, which makes contact harmless.
	/// </summary>
	void bossTakeDamage() {
		bosshp--;
		if (bosshp % 5 == 0) {
			spikes += 1;
		}
		if (bosshp % 10 == 0) {
			bossmoveinc += 1;
		}
		if(bosshp <= 0) {
			bossAttackMode = 0;
		}
	}

	/// <summary>
	/// Moves the bat by batv each frame and removes it on hitting the boss or leaving either side
	/// of the screen; clearing baton first means one flight deals one hit.
	/// </summary>
	void updateBat() {
		if (baton) {
			if (batv > 0) {
				batpic += .1f;
				if (batpic >= batRight.Count)
					batpic = 0;
				bat = batRight[(int)batpic];
			}
			else {
				batpic += .1f;
				if (batpic >= batRight.Count)
					batpic = 0;
				bat = batLeft[(int)batpic];
			}
			batRect.x = (float)(batRect.x + batv);
			if (batRect.Overlaps(bossRect)) {
				baton = false;
				bossTakeDamage();
			}
			else if (batRect.x + bat.width < 0) {
				baton = false;
			}
			else if (batRect.x > Screen.width) {
				baton = false;
			}
		}
	}

	void startWait() {
		bossAttackMode = 0;
		delay = delayWait;
	}

	/// <summary>
	/// Both damage paths start the same 30-frame immunity; contact and spikes cost 10 health, a
	/// punch 30.
	/// </summary>
	void takeDamage() {
		immune = true;
		immunetimer = maximmunetime;
		hp -= 10;
	}

	void takeDamagePunch() {
		immune = true;
		immunetimer = maximmunetime;
		hp -= 30;
	}

	/// <summary>
	/// Contact with the boss hurts only outside phase 0. While the player is immune the timer
	/// counts down here instead, and spikes in updateSpikes also do no damage until it ends.
	/// </summary>
	void checkDamage() {
		if (!immune) {
			if (charRect.Overlaps (bossRect) && bossAttackMode != 0) {
				if (bossAttackMode == 2){
					takeDamagePunch();
				}
				else {
					takeDamage();
				}
			}
		}
		else {
			immunetimer--;
			if (immunetimer == 0)
				immune = false;
		}
	}
	
	/// <summary>
	/// Applies boss gravity only while bossjumping, then lands the boss on the ground or resolves
	/// the platform as checkInBounds does, with bossmoveinc as the side-contact margin.
	/// </summary>
	void checkBossInBounds() {
		if (bossjumping)
			bossyvel += 1;
		bossRect.y = (float)(bossRect.y + bossyvel); 
		if (bossRect.Overlaps (ground)) {
			bossjumping = false;
			bossRect.y = ground.y - bossRect.height;
			bossyvel = 0;
		}
		else if (bossRect.Overlaps (platform1)) {
			if (bossRect.y > platform1.y &&
			    bossRect.x + bossmoveinc < platform1.right &&
			    bossRect.right - bossmoveinc > platform1.x) {
				bossRect.y = platform1.bottom;
				bossyvel = 0;
			}
			else if (bossRect.x + bossmoveinc >= platform1.right) {
				bossRect.x = platform1.right;
			}
			else if (bossRect.right - bossmoveinc <= platform1.x) {
				bossRect.x = platform1.x - bossRect.width;
			}
			else {
				bossRect.y = platform1.top - bossRect.height;
				bossyvel = 0;
				bossjumping = false;
			}
		}
	}

	/// <summary>
	/// Steps the boss bossmoveinc pixels toward the player's x each frame and animates the walk.
	/// Walking off a platform edge sets bossjumping with no upward speed, so the boss just falls.
	/// When not jumping, the player is higher and the 50-frame cooldown has run out, the boss jumps
	/// at -25; the cooldown counts down only while not jumping.
	/// </summary>
	void moveTowardsChar() {
		if (charRect.x > bossRect.x) {
			bossRect.x = bossRect.x + bossmoveinc;
			enwr += .1f;
			if(enwr > enWalkRight.Count - 1)
					enwr = 0;
			if (bossRect.x > platform1.right && bossRect.x - bossmoveinc <= platform1.right) {
				bossjumping = true;
			} 
			en = enWalkRight[(int) enwr];
		}
		else {
			bossRect.x = bossRect.x - bossmoveinc;
			enwl += .1f;
			if(enwl > enWalkLeft.Count - 1)
				enwl = 0;
			if (bossRect.right + bossmoveinc >= platform1.x && bossRect.right < platform1.x) {
				bossjumping = true;
			}
			en = enWalkLeft[(int) enwl];
		}
		if (!bossjumping) {
			if (bossjumptimer == 0) {
				if (charRect.bottom < bossRect.bottom) {
					bossjumping = true;
					bossyvel = -25;
					bossjumptimer = maxbossjumptimer;
				}
			}
			else {
				bossjumptimer--;
			}
		}
		checkBossInBounds();
	}

	/// <summary>
	/// Aims the dash toward the player's side, restarts both punch animations and stops any jump so
	/// the dash runs level.
	/// </summary>
	void startPunch() {
		enpr = 0;
		enpl =0;
		if (bossRect.x < charRect.x) 
			dirpunch = 1;
		else
			dirpunch = -1;
		bossjumping = false;
		bossyvel = 0;
	}

	/// <summary>
	/// Activates the first spikes rects at the top of the screen at random x from 0 to Screen.width
	/// minus the spike width, and resets the shared fall speed.
	/// </summary>
	void startSpikes() {
		spikevel = 0;
		spikeRect1.y = 0;
		spikeRect1.x = Random.Range(0, Screen.width - spikeRect1.width);
		spikeRect1on = true;
		if (spikes > 1) {
			spikeRect2.y = 0;
			spikeRect2.x = Random.Range(0, Screen.width - spikeRect1.width);
			spikeRect2on = true;
		}
		if (spikes > 2) {
			spikeRect3.y = 0;
			spikeRect3.x = Random.Range(0, Screen.width - spikeRect1.width);
			spikeRect3on = true;
		}
		if (spikes > 3) {
			spikeRect4.y = 0;
			spikeRect4.x = Random.Range(0, Screen.width - spikeRect1.width);
			spikeRect4on = true;
		}
		if (spikes > 4) {
			spikeRect5.y = 0;
			spikeRect5.x = Random.Range(0, Screen.width - spikeRect1.width);
			spikeRect5on = true;
		}
		if (spikes > 5) {
			spikeRect6.y = 0;
			spikeRect6.x = Random.Range(0, Screen.width - spikeRect1.width);
			spikeRect6on = true;
		}
		if (spikes > 6) {
			spikeRect6.y = 0;
			spikeRect6.x = Random.Range(0, Screen.width - spikeRect1.width);
			spikeRect6on = true;
		}
	}

	/// <summary>
	/// Phase machine: 0 waits, 1 chases for delayPunch frames, 2 dashes 20 pixels per frame until a
	/// wall, 3 pauses delaySpikes frames, 4 chases while spikes fall for 150 frames, 5 teleports to
	/// where the player stood when phase 4 ended, and 6 chases while spikes finish before returning
	/// to 1.
	/// </summary>
	void updateBoss() {
		if (bossAttackMode == 0) {
			checkBossInBounds();

			if(delay == 0) {
				bossAttackMode = 1;
				delay = delayPunch;
			}
			else {
				delay--;
			}
		}
		else if (bossAttackMode == 1) {
			moveTowardsChar();
			if(delay == 0) {
				bossAttackMode = 2;
				startPunch();
			}
			else {
				delay--;
			}
		}
		else if (bossAttackMode == 2) {
			if (dirpunch == -1) {
				// Punch sprites advance half a sprite per frame and hold on the last one while the
				// dash goes on.
				if (enpl < enPunchLeft.Count - 1) {
					enpl += .5f;
					en = enPunchLeft[(int) enpl];
				}
			}
			else if (dirpunch == 1) {
				if (enpr < enPunchRight.Count - 1) {
					enpr += .5f;
					en = enPunchRight[(int) enpr];
				}
			}

			bossRect.x = bossRect.x + dirpunch*20;
			// Reaching either wall ends the dash, drops the spikes and puts the boss back under
			// gravity.
			if (bossRect.right > rightBound) {
				bossRect.x = (float)(rightBound - bossRect.width);
				bossjumping = true;
				startSpikes();
				bossAttackMode = 3;
				delay = delaySpikes;
				checkBossInBounds();
			}
			else if (bossRect.x < leftBound) {
				bossRect.x = (float)leftBound;
				bossjumping = true;
				startSpikes();
				bossAttackMode = 3;
				delay = delaySpikes;
				checkBossInBounds();
			}
		}
		else if (bossAttackMode == 3) {
			if (delay == 0) {
				bossAttackMode = 4;
				delay = 150;
			}
			else {
				delay--;
			}
		}

		else if (bossAttackMode == 4) {
			moveTowardsChar();
			updateSpikes();
			if(delay == 0) {
				bossAttackMode = 5;
				tpnum = 0;
				// The teleport target is fixed here, so moving away during phase 5 avoids the
				// landing spot.
				shadowRect.x = charRect.x;
				shadowRect.y = charRect.y;
			}
			else {
				delay--;
			}
		}

		else if (bossAttackMode == 5) {
			checkBossInBounds();
			tpnum += .2f;
			// Once the teleport animation has played, the boss appears at the shadow and falls
			// from there; tpnum is held on the last sprite so the lookup below stays in range.
			if (tpnum >= enTP.Count) {
				bossRect.x = shadowRect.x;
				bossRect.y = shadowRect.y;
				bossjumping = true;
				bossAttackMode = 6;
				delay = delayPunch;
				tpnum = enTP.Count - 1 ;
			}
			en = enTP[(int) tpnum];
		}
		
		else if (bossAttackMode == 6) {
			moveTowardsChar();
			updateSpikes();
			if(delay == 0) {
				bossAttackMode = 1;
				delay = delayPunch;
			}
			else {
				delay--;
			}
		}
	}

	/// <summary>
	/// spikevel grows by 1 each call and is added to every active spike, so after n frames a spike
	/// has fallen n(n+1)/2 pixels, 210 after 20. A spike hitting a non-immune player does 10 damage
	/// and vanishes, one overlapping an immune player passes through, and one touching the boss,
	/// ground or platform vanishes.
	/// </summary>
	void updateSpikes() {
		spikevel += 1;
		if (spikeRect1on) {
			spikeRect1.y = (float)(spikeRect1.y + spikevel);
			if (spikeRect1.Overlaps(charRect) && !immune) {
				takeDamage();
				spikeRect1on = false;
			}
			else if (spikeRect1.Overlaps(bossRect) || spikeRect1.Overlaps(ground) || spikeRect1.Overlaps(platform1)) {
				spikeRect1on = false;
			}
		}

		if (spikeRect2on) {
			spikeRect2.y = (float)(spikeRect2.y + spikevel);
			if (spikeRect2.Overlaps(charRect) && !immune) {
				takeDamage();
				spikeRect2on = false;
			}
			else if (spikeRect2.Overlaps(bossRect) || spikeRect2.Overlaps(ground) || spikeRect2.Overlaps(platform1)) {
				spikeRect2on = false;
			}
		}

		if (spikeRect3on) {
			spikeRect3.y = (float)(spikeRect3.y + spikevel);
			if (spikeRect3.Overlaps(charRect) && !immune) {
				takeDamage();
				spikeRect3on = false;
			}
			else if (spikeRect3.Overlaps(bossRect) || spikeRect3.Overlaps(ground) || spikeRect3.Overlaps(platform1)) {
				spikeRect3on = false;
			}
		}

		if (spikeRect4on) {
			spikeRect4.y = (float)(spikeRect4.y + spikevel);
			if (spikeRect4.Overlaps(charRect) && !immune) {
				takeDamage();
				spikeRect4on = false;
			}
			else if (spikeRect4.Overlaps(bossRect) || spikeRect4.Overlaps(ground) || spikeRect4.Overlaps(platform1)) {
				spikeRect4on = false;
			}
		}

		if (spikeRect5on) {
			spikeRect5.y = (float)(spikeRect5.y + spikevel);
			if (spikeRect5.Overlaps(charRect) && !immune) {
				takeDamage();
				spikeRect5on = false;
			}
			else if (spikeRect5.Overlaps(bossRect) || spikeRect5.Overlaps(ground) || spikeRect5.Overlaps(platform1)) {
				spikeRect5on = false;
			}
		}

		if (spikeRect6on) {
			spikeRect6.y = (float)(spikeRect6.y + spikevel);
			if (spikeRect6.Overlaps(charRect) && !immune) {
				takeDamage();
				spikeRect6on = false;
			}
			else if (spikeRect6.Overlaps(bossRect) || spikeRect6.Overlaps(ground) || spikeRect6.Overlaps(platform1)) {
				spikeRect6on = false;
			}
		}
	}


	/// <summary>
	/// Runs one of three sequences: boss defeated, fight running or player dead.
	/// </summary>
	void Update () {

		// After the boss dies the player can still move and shoot while its death animation plays,
		// stopping two sprites before the end.
		if (bosshp <= 0) {

			updateMovement ();
			checkInBounds ();
			shootBat();
			updateBat();
			

			if (endea < enDeath.Count - 2) {
				endea += .1f;
				en = enDeath [(int)endea];
				// delay is held at 50 during the animation, so the scene loads 50 frames after it
				// stops.
				delay = 50;
				bossRect.y += .5f;
			}
			else {
				if (delay == 0) {
					Application.LoadLevel ("PostGregor");
				}

				delay--;
			}
		}
		else if (hp > 0) {

			// Restarting the music whenever it ends makes it loop for the fight.
			if (!musicPlayer.audio.isPlaying)
				musicPlayer.audio.Play ();

			// Player steps run before the boss so checkDamage compares both positions from this
			// frame.
			updateMovement();
			checkInBounds();
			shootBat();
			updateBat();

			updateBoss();
			checkDamage();

		}
		else {
			// Stopping the music makes this branch run once, so the death sound plays a single
			// time.
			if (musicPlayer.audio.isPlaying) {
				musicPlayer.audio.Stop();
				deathSound.audio.Play();
			}
			if (ddeath < destinyDeath.Count - 2) {
				ddeath += .1f;
				character = destinyDeath[(int) ddeath];
				charRect.y += .5f;
			}
			// A bat is turned back into the walking shape so the body falls to the ground under
			// gravity.
			if (isBat) {
					jumping = true;
					onground = false;
					isBat = false;
					charRect = new Rect(charRect.x - (64 - charRect.width)/2,
					                    charRect.y - (128 - charRect.height)/2,
					                    64, 128);
			}
			if (!onground) {
				yvel+=1;
				charRect.y = (float)(charRect.y + yvel);
				checkInBounds();
			}
			checkBossInBounds();

		}

		
	}
}
