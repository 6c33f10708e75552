/*
 * Runs one side-scrolling level. Start lays background panels edge to edge, places enemies and
 * mist strips at level positions, and starts the music. Each frame, Update calls updateMovement
 * while the heroine lives. updateMovement either moves charRect or shifts every background, mist
 * strip, enemy and the broom the other way so the world scrolls past her, then resolves damage,
 * the broom, gravity and the sword attack. OnGUI draws all of it from those shared rects and the
 * current Destiny frame, adds the health bar, and shows a restart button after death. takeDamage
 * is the only code that lowers hp or sets dead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class Level4Script: MonoBehaviour {
	/// <summary>
	/// Texture drawn for the heroine; the animation code reassigns it every frame. Start reads its
	/// size before replacing it with the first walk frame.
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
	/// Vertical speed in pixels per frame, added to charRect.y each frame. Negative is upward: a
	/// jump sets -22 and gravity adds 1.
	/// </summary>
	public double yvel;
	public Texture2D platform;
	public int hp = 0;
	public double leftbound;
	public double upperbound;
	public double lowerbound;
	public bool onground;
	/// <summary>
	/// Pixels per frame for every horizontal step and for bat flight, whether the heroine moves or
	/// the world scrolls.
	/// </summary>
	public double moveinc;
	/// <summary>
	/// 1 for right, -1 for left. It picks the animation set and decides which contacts hurt and
	/// which attacks kill.
	/// </summary>
	public int direction;
	public Rect charRect;
	public bool isBat;
	/// <summary>
	/// After a hit, immunetimer counts down from maximmunetime once per updateMovement call, and
	/// further hits are ignored until it reaches 0.
	/// </summary>
	public bool immune;
	public int immunetimer;
	public int maximmunetime;
	public float hpFGMaxWidth;
	public int enemyhp;
	public int enemymoveinc;
	public Texture2D hpBG;
	public Texture2D hpFG;
	public List<Texture2D> destinyWalkRight;
	/// <summary>
	/// Fractional frame index. Adding 0.1 per frame and truncating shows each walk picture for
	/// about ten frames.
	/// </summary>
	public double dwalkright;
	public List<Texture2D> destinyWalkLeft;
	public double dwalkleft;
	public List<Texture2D> destinyDeath;
	public double ddeath;
	public List<Texture2D> backgrounds;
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
	/// Mist strips are positioned in level pixels and scrolled with the backgrounds. In bat form,
	/// overlapping any strip costs a hit.
	/// </summary>
	public List<Rect> mistRects;
	public Rect mistRect;

	public bool broomOn;
	public Texture2D broom;
	public Rect broomRect;

	public List<Texture2D> attackingPicsr;
	public List<Texture2D> attackingPicsl;

	public double attackpicno = 0;
	public bool attacking;
	// Use this for initialization
	public virtual void Start() {
		attacking = false;
		attackpicno = 0;
		ddeath = 0;
		bright = 0;
		bleft = 0;
		immune = false;
		broomOn = false;
		broomRect = new Rect(0, 0, 50, 200);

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
		// Starts at mid-screen on the ground line at 3/5 of the screen height. The size comes from
		// the texture assigned to Destiny before Start runs.
		charRect = new Rect(Screen.width / 2, Screen.height * 3 / 5, Destiny.width, Destiny.height);
		enemies = new List<Enemy>();
		rects = new List<Boundary>();

		// Panel i starts at Screen.width * i, so with width 1280 the panels sit at 0, 1280, 2560
		// and so on. Rightward scrolling stops once the last panel reaches x 0.
		for (int i = 0; i < backgrounds.Count; i++) {
			Rect background = new Rect(Screen.width * i, 0, Screen.width, Screen.height);
			backgroundrects.Add(background);
		}
		// Enemy x values are level pixels measured from the first panel, since everything starts
		// unscrolled. The list order doesn't follow x, and every entry shares the ground line and
		// enemypic's size.
		Rect enr = new Rect(700, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		Enemy en = new Enemy(enr, 7, 800, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(1000, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 4, 400, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(2000, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 4, 500, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(2800, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 2, 500, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(3000, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 5, 900, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(3700, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 2, 600, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(4140, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 6, 700, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(4340, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 9, 1000, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(4040, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 5, 400, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(5920, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 8, 700, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(7880, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 2, 1000, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(6900, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 5, 2500, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(6400, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 7, 2500, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(7300, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 5, 1000, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(9160, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 5, 800, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(9660, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 9, 1000, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(9460, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 8, 1280, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(11920, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 3, 500, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(11920, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 3, 800, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(11520, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 3, 1000, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(13400, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 8, 500, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(13600, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 3, 800, mWalkRight, mWalkLeft, mDeath, true);
		enemies.Add(en);
		enr = new Rect(14580, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 5, 1000, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(14280, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 10, 2000, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(14780, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 7, 1000, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);
		enr = new Rect(17140, Screen.height * 3 / 5, enemypic.width, enemypic.height);
		en = new Enemy(enr, 9, 800, enWalkRight, enWalkLeft, enDeath, false);
		enemies.Add(en);

		// Runs after charRect has been sized, so only the drawn picture changes here.
		Destiny = destinyWalkRight[0];
		// Each strip is 1280 wide and hangs from the top of the screen. Its height decides how low
		// a flying bat can go before touching it.
		mistRect = new Rect(3840, 0, 1280, Screen.height * 2 / 5);
		mistRects.Add(mistRect);
		mistRect = new Rect(5120, 0, 1280, Screen.height * 2 / 5 + 100);
		mistRects.Add(mistRect);
		mistRect = new Rect(8960, 0, 1280, Screen.height * 2 / 5 + 100);
		mistRects.Add(mistRect);
		mistRect = new Rect(10240, 0, 1280, 100);
		mistRects.Add(mistRect);
		mistRect = new Rect(11520, 0, 1280, 100);
		mistRects.Add(mistRect);
		mistRect = new Rect(14080, 0, 1280, Screen.height * 2 / 5);
		mistRects.Add(mistRect);
		mistRect = new Rect(15360, 0, 1280, Screen.height * 2 / 5);
		mistRects.Add(mistRect);
		mistRect = new Rect(16640, 0, 1280, Screen.height * 2 / 5 + 100);
		mistRects.Add(mistRect);

		// Update restarts this track whenever it stops, as long as the heroine is alive.
		musicPlayer.audio.Play();
        

}

	public virtual void OnGUI() {
		// Draw order sets the layering: backgrounds, broom, enemies, heroine, then mist over her,
		// with the health bar on top.
		for (int i = 0; i < backgrounds.Count; i++)
			GUI.DrawTexture(backgroundrects[i], backgrounds[i]);
		if (broomOn)
			GUI.DrawTexture(broomRect, broom);
		for (int i = 0; i < enemies.Count; i++)
			GUI.DrawTexture(enemies[i].rect, enemies[i].currPic);

		GUI.DrawTexture(charRect, Destiny);

		for (int i = 0; i < mistRects.Count; i++) {
			GUI.DrawTexture(mistRects[i], mist);
		}
		// Example: hp 70 with a 200 px foreground gives 70 * 200 / 150 ≈ 93 px of green.
		float hpWidth = (hp * hpFGMaxWidth) / 150f; // where 150f is the maximum health of the player
		int padding = 20;
		// The outer group pins the bar to the top right with a 20 px margin, and inner coordinates
		// are relative to it.
		GUI.BeginGroup(new Rect(Screen.width - hpBG.width - padding, padding, hpBG.width, hpBG.height));

		//display the background first (the red part)
		GUI.DrawTexture(new Rect(0, 0, hpBG.width, hpBG.height), hpBG);

		// The inner group clips the full-width green texture to hpWidth pixels, so the bar
		// shrinks without being stretched.
		GUI.BeginGroup(new Rect(0, 0, hpWidth, hpFG.height));
		//display the foreground above the background (the green part)
		GUI.DrawTexture(new Rect(0, 0, hpFG.width, hpFG.height), hpFG);

		GUI.EndGroup();
		GUI.EndGroup();

		// Drawn every GUI pass after death. Reloading the scene runs Start again, so all state
		// resets.
		if (dead) {
			int w = 200;
			int h = 160;
			float x = Screen.width * 0.5f;
			float y = Screen.height * 0.5f;
			int xhalf = (int)(w * 0.5f);
			int yhalf = (int)(h * 0.5f);
			// Make a group on the center of the screen
			GUI.BeginGroup(new Rect(x - xhalf, y - yhalf, w, h));
			// All rectangles are now adjusted to the group. (0,0) is the topleft corner of the group.

			// We'll make a box so you can see where the group is on-screen.
			GUI.Box(new Rect(0, 0, w, h), "You died!");

			int btnW = 150;
			int btnH = 100;

			// The button is centered inside the 200x160 group: x = 100 - 75 = 25 and y = 80 - 50 =
			// 30.
			if (GUI.Button(new Rect((xhalf - btnW * 0.5f), (yhalf - btnH * 0.5f), btnW, btnH), "Try Again?")) {
				Application.LoadLevel("Level 4");
			}
			// End the group we started above. This is very important to remember!
			GUI.EndGroup();

		}
	}

	/// <summary>
	/// Each accepted hit costs 10 hp and starts 30 frames of immunity, so at least 15 hits are
	/// needed from 150. Hazards that overlap within that window cost a single hit.
	/// </summary>
	public virtual void takeDamage() {
		if (!immune) {
			immune = true;
			immunetimer = maximmunetime;
			hp -= 10;
			if (hp <= 0) {
				dead = true;
			}
		}
	}

	/// <summary>
	/// Toggles form on the frame B is pressed. For example, a 64x128 human at y 300 becomes a 64x64
	/// bat at y 332, centered on the old body. Turning back keeps the bottom edge and grows upward,
	/// then marks her airborne so gravity carries her to the ground.
	/// </summary>
	public virtual void becomeBat() {
		if (Input.GetKeyDown(KeyCode.B)) {
			if (!transformsound.audio.isPlaying) {
				transformsound.audio.Play();
			}
			if (isBat) {
				jumping = true;
				onground = false;
				isBat = false;
				charRect = new Rect(charRect.x - (64 - charRect.width) / 2, charRect.y - (128 - charRect.height), 64, 128);
				if (direction == 1) { Destiny = destinyWalkRight[(int)dwalkright]; }
				else { Destiny = destinyWalkLeft[(int)dwalkleft]; }
			}
			else {
				isBat = true;
				// Entering bat form cancels any attack and zeroes yvel, so no jump momentum
				// carries into flight.
				attacking = false;
				yvel = 0;
				onground = false;
				charRect = new Rect(charRect.x + (charRect.width - 64) / 2, charRect.y + (charRect.height - 64) / 2, 64, 64);
			}
		}
	}

	public virtual void updateMovement() {
		becomeBat();
		// updateMovement runs once per Update, so the 30-tick immunity lasts 30 frames.
		if (immune) {
			immunetimer--;
			if (immunetimer == 0) immune = false;
		}
		if (!isBat) {
			if (!onground)
				yvel += 1;
			// A jump is allowed only after landing, because jumping is cleared on the ground line.
			// Jump trace: the first frame moves -22, and then yvel rises by 1 each frame. That
			// gives about 22 + 21 + … + 1 = 253 px of height before the fall.
			if (!jumping) {
				if (Input.GetKeyDown(KeyCode.UpArrow)) {
					jumping = true;
					yvel = -22;
					onground = false;
				}
			}
			if (Input.GetKey(KeyCode.RightArrow)) {
				if (!attacking) {
					dwalkright += 0.1f;
					if (dwalkright > destinyWalkRight.Count - 1)
						dwalkright = 0;
					Destiny = destinyWalkRight[(int)dwalkright];
				}
				// The world scrolls only while the last panel is still right of the screen's left
				// edge and the heroine is at or past center. This keeps her centered until the
				// level's end comes into view.
				if (backgroundrects[backgroundrects.Count - 1].x > 0 && charRect.x >= Screen.width / 2) {
					for (int i = 0; i < backgroundrects.Count; i++) {
						Rect bkg = backgroundrects[i];
						bkg.x -= (float)moveinc;
						backgroundrects[i] = bkg;
					}
					for (int i = 0; i < mistRects.Count; i++) {
						Rect mist = mistRects[i];
						mist.x -= (float)moveinc;
						mistRects[i] = mist;
					}
					// Runs once the scroll overshoots, so the final background would sit left of
					// the screen edge; the overshoot is handed to the heroine as extra x so the
					// total move per frame stays moveinc.
					if (backgroundrects[backgroundrects.Count - 1].x < 0) {
						charRect.x += backgroundrects[backgroundrects.Count - 1].x * -1;
						Rect rect = backgroundrects[backgroundrects.Count - 1];
						rect.x = 0;
						backgroundrects[backgroundrects.Count - 1] = rect;
					}
					// Enemies shift by the same amount so they keep their place on the
					// backgrounds. Each entry is read, changed and stored back into the list.
					for (int i = 0; i < enemies.Count; i++) {
						Enemy en = enemies[i];
						en.rect.x -= (float)moveinc;
						enemies[i] = en;
					}
				}
				else {
					// Once scrolling has ended she walks herself toward the right edge.
					charRect.x += (float)moveinc;
					if (backgroundrects[backgroundrects.Count - 1].x < 0) {
						charRect.x += backgroundrects[backgroundrects.Count - 1].x;
						Rect rect = backgroundrects[backgroundrects.Count - 1];
						rect.x = 0;
					}

			
					// Reaching the right edge ends the level by loading the next scene.
					if (charRect.right > Screen.width) {
						charRect.x = Screen.width - charRect.width;
						Application.LoadLevel("PreTrain2");
					}


				}
			direction = 1;
			}
		else { if (Input.GetKey(KeyCode.LeftArrow)) {
				if (!attacking) {
					dwalkleft += 0.1f;
					if (dwalkleft > destinyWalkLeft.Count - 1)
						dwalkleft = 0;
					Destiny = destinyWalkLeft[(int)dwalkleft];
				}
				// Scrolls back only while the first panel is off its starting position and she is
				// at or left of center. At the level start she walks and is clamped at x 0.
				if (backgroundrects[0].x != 0 && charRect.x <= Screen.width / 2) {
					for (int i = 0; i < backgroundrects.Count; i++) {
						Rect bkg = backgroundrects[i];
						bkg.x += (float)moveinc;
						backgroundrects[i] = bkg;
					}
					for (int i = 0; i < mistRects.Count; i++) {
						Rect mist = mistRects[i];
						mist.x += (float)moveinc;
						mistRects[i] = mist;
					}

					for (int i = 0; i < enemies.Count; i++) {
						Enemy en = enemies[i];
						en.rect.x += (float)moveinc;
						enemies[i] = en;
					}

				} else {
					charRect.x -= (float)moveinc;
					if (charRect.x < 0)
						charRect.x = 0;
				
				}
			direction = -1;
			}

		}
		}
		else {
			// Flight is clamped between the top of the screen and Screen.height * 3 / 5 + 64. At
			// that limit the 64 px bat's bottom lines up with a standing 128 px human's feet.
			if (Input.GetKey(KeyCode.UpArrow)) {
				charRect.y -= (float)moveinc;
				if (charRect.y < 0)
					charRect.y = 0;
			}
			else if (Input.GetKey(KeyCode.DownArrow)) {
				charRect.y += (float)moveinc;
				if (charRect.y >= Screen.height * 3 / 5 + 64)
					charRect.y = Screen.height * 3 / 5 + 64;
			}
			// Same scrolling rule as walking, but this copy also carries the broom. An overshoot
			// is snapped to 0 without moving the heroine.
			if (Input.GetKey(KeyCode.RightArrow)) {
				if (backgroundrects[backgroundrects.Count - 1].x > 0 && charRect.x >= Screen.width / 2) {
					for (int i = 0; i < backgroundrects.Count; i++) {
						Rect bkg = backgroundrects[i];
						bkg.x -= (float)moveinc;
						backgroundrects[i] = bkg;
					}
					for (int i = 0; i < mistRects.Count; i++) {
						Rect mist = mistRects[i];
						mist.x -= (float)moveinc;
						mistRects[i] = mist;
					}
					if (backgroundrects[backgroundrects.Count - 1].x < 0) {
						Rect rect = backgroundrects[backgroundrects.Count - 1];
						rect.x = 0;
						backgroundrects[backgroundrects.Count - 1] = rect;
					}
					for (int i = 0; i < enemies.Count; i++) {
						Enemy en = enemies[i];
						en.rect.x -= (float)moveinc;
						enemies[i] = en;
					}
					if (broomOn)
						broomRect.x -= (float)moveinc;
				} else {
					charRect.x += (float)moveinc;
					if (backgroundrects[backgroundrects.Count - 1].x < 0) {
						Rect rect = backgroundrects[backgroundrects.Count - 1];
						rect.x = 0;
					}

			
					if (charRect.right > Screen.width) {
						charRect.x = Screen.width - charRect.width;
						Application.LoadLevel("PreTrain2");
					}


				}
				direction = 1;
			}
			else {
				if (Input.GetKey(KeyCode.LeftArrow)) {
					if (backgroundrects[0].x != 0 && charRect.x <= Screen.width / 2) {
						for (int i = 0; i < backgroundrects.Count; i++) {
							Rect bkg = backgroundrects[i];
							bkg.x += (float)moveinc;
							backgroundrects[i] = bkg;
						}

						for (int i = 0; i < mistRects.Count; i++) {
							Rect mist = mistRects[i];
							mist.x += (float)moveinc;
							mistRects[i] = mist;
						}

						for (int i = 0; i < enemies.Count; i++) {
							Enemy en = enemies[i];
							en.rect.x += (float)moveinc;
							enemies[i] = en;
						}
						if (broomOn)
							broomRect.x += (float)moveinc;

					}
					else {
						charRect.x -= (float)moveinc;
						if (charRect.x < 0)
							charRect.x = 0;

					}
					direction = -1;
				}
			}
			// The bat animation runs every frame, even with no key held, and faces the last
			// direction.
			if (direction == 1) {
				bright += 0.1f;
				if (bright >= batRight.Count)
					bright = 0;
				Destiny = batRight[(int)bright];
			}
			else {
				bleft += 0.1f;
				if (bleft >= batLeft.Count)
					bleft = 0;
				Destiny = batLeft[(int)bleft];
			}
			// The loop stops at the first overlapping strip, so mist costs at most one hit attempt
			// per frame.
			for (int i = 0; i < mistRects.Count; i++)
				if (charRect.Overlaps(mistRects[i])) {
					takeDamage();
				break;
				}
		}
		// Each enemy is updated, written back, then checked against the heroine.
		for (int i = 0; i < enemies.Count; i++) {
			Enemy en = enemies[i];
			en.update();
			enemies[i] = en;
			if (charRect.Overlaps(enemies[i].rect) && enemies[i].dead == false && !enemies[i].isMaid) {
				// For an enemy without isMaid, contact hurts unless both face the same way and she
				// is behind it. Example: both face right, and a hit lands only when her x is
				// greater than the enemy's x, meaning she stands in front of it.
				if (enemies[i].dir == 1 && direction == 1 && !(charRect.x <= enemies[i].rect.x))
					takeDamage();
				else if (enemies[i].dir == -1 && direction == -1 && !(charRect.x >= enemies[i].rect.x))
					takeDamage();
				else if (enemies[i].dir != direction) {
					takeDamage();
				}
			} else if (isBat && enemies[i].isMaid && enemies[i].dead == false)
				if (charRect.Overlaps(enemies[i].rect))
					takeDamage();
				else if (charRect.x >= enemies[i].rect.x && charRect.x <= enemies[i].rect.right && broomOn == false) {
					broomOn = true;
					broomRect.x = charRect.x;
					broomRect.y = enemies[i].rect.y;
				}
		}

		// The broom rises 20 px per frame. It ends when it leaves the top of the screen, drifts
		// more than 300 px from her horizontally, or she stops being a bat.
		if (broomOn) {
			broomRect.y -= 20;
			if (broomRect.bottom <= 0) { broomOn = false; }
			if (broomRect.x - charRect.x > 300 || charRect.x - broomRect.x > 300 || !isBat)
				broomOn = false;
		}
		// A broom hit costs a hit and removes the broom.
		if (broomOn && charRect.Overlaps(broomRect)) {
			takeDamage();
			broomOn = false;
		}

		// Applies vertical speed for both forms; for a bat, yvel stays 0. Landing on the ground
		// line ends the jump and snaps her exactly onto it.
		charRect.y += (float)yvel;
		if (!isBat && charRect.y >= Screen.height * 3 / 5) {
			onground = true;
			jumping = false;
			yvel = 0;
			charRect.y = Screen.height * 3 / 5;
		
		}
		// Space starts an attack only in human form and never restarts one already running.
		if (Input.GetKeyDown(KeyCode.Space) && !isBat) {
			if (!attacking) {
				attacking = true;
				attackpicno = 0;
			}
		}

		if (attacking) {
			// Advancing 0.2 per frame shows each picture for five frames. With 4 pictures, the
			// index reaches 4 after 20 frames, is clamped to 3, and the attack ends.
			attackpicno += 0.2f;
			if (attackpicno >= attackingPicsr.Count) {
				attackpicno = attackingPicsr.Count - 1;
				attacking = false;
			}
			if (direction == 1)
				Destiny = attackingPicsr[(int)attackpicno];
			else
				Destiny = attackingPicsl[(int)attackpicno];

			//check whether attack kills something
			for (int i = 0; i < enemies.Count; i++) {
				if (charRect.Overlaps(enemies[i].rect) && enemies[i].dead == false && enemies[i].dir == direction)
				{
						if (direction == 1 && charRect.right < (enemies[i].rect.x + enemies[i].rect.width / 2))
						{
							enemies[i].killed();
							break;
						}
						else if (direction == -1 && charRect.x > (enemies[i].rect.x + enemies[i].rect.width / 2))
						{
							enemies[i].killed();
							break;
						}
				}
			}
		}
	}
	/// <summary>
	/// While alive, the music is kept looping and movement runs. Once dead, movement input stops
	/// completely.
	/// </summary>
	public virtual void Update() {
		if (!dead) {
			// play background music
			if (!musicPlayer.audio.isPlaying) {
				musicPlayer.audio.Play();
			}

			updateMovement();
		}
		else {
			// The music is still playing on the first dead frame, so it stops there and the death
			// sound starts. Later frames skip this block.
			if (musicPlayer.audio.isPlaying) {
				musicPlayer.audio.Stop();
				deathSound.audio.Play();
			}
			// The death animation advances 0.1 per frame and sinks her 0.5 px per frame until the
			// last picture is reached.
			if (ddeath < destinyDeath.Count - 1) {
				ddeath += 0.1f;
				Destiny = destinyDeath[(int)ddeath];
				charRect.y += 0.5f;
			}
			// A heroine who dies as a bat is turned back into human form and left airborne.
			if (isBat) {
				jumping = true;
				onground = false;
				isBat = false;
				charRect = new Rect(charRect.x - (64 - charRect.width) / 2, charRect.y - (128 - charRect.height) / 2, 64, 128);
			}

			// The body falls with gravity until it reaches the ground line, then stays there.
			if (!onground) {
				yvel += 1;
				charRect.y += (float)yvel;
				if (charRect.y > Screen.height * 3 / 5) {
					onground = true;
					charRect.y = Screen.height * 3 / 5;
				
				}
			}
		}
	}
}
