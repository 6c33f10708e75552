/*
 * Runs a side-scrolling train level drawn with Unity's immediate-mode GUI. Each Update advances a
 * level timer, scrolls two background panels, moves the player, clamps it to the train roofs,
 * fires and moves a single thrown bat, and resolves enemy hits and scoring, in that order. OnGUI
 * then draws backgrounds, roofs, enemies, bat, player, a timer bar and text from the same fields.
 * The roof has two heights split at dividex: left of it the surface lies trainTopy above the
 * screen bottom, right of it trainBoty. Start must run first because it builds the enemy list and
 * text styles.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TrainScript2 : MonoBehaviour
{
	public virtual void Start()
	{
		rightBound = Screen.width;
		backRect1 = new Rect(0, 0, 1280, 720);
		backRect2 = new Rect(1280, 0, 1280, 720);
		score = 0;
		timer = 0;
		attacking = false;
		attackpicno = 0;
		dwalkleft = 0;
		dwalkright = 0;
		moveinc = 6;
		dividex = 800;
		trainBoty = 200;
		trainTopy = 400;
		canshootmax = 60;
		canshoot = 0;
		posbatv = 12;
		direction = -1;
		baton = false;
		// The player starts two sprite widths in from the right edge, standing on the lower roof.
		charx = rightBound - (2 * character.width);
		chary = Screen.height - trainBoty - character.height;
		onground = true;
		// Every enemy starts left of the screen, at the height of the higher roof; a more negative
		// x means a later arrival, and several share the same x.
		onScreen = new List<Enemyt>();
		var e = new Enemyt(-100, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-700, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-1300, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-2000, (int)(Screen.height - trainTopy - en.height), en.height, 6, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-2000, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-2700, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-3500, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-5000, (int)(Screen.height - trainTopy - en.height), en.height, 6, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-6000, (int)(Screen.height - trainTopy - en.height), en.height, 8, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-8000, (int)(Screen.height - trainTopy - en.height), en.height, 8, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-8000, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-6000, (int)(Screen.height - trainTopy - en.height), en.height, 6, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-5000, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-7000, (int)(Screen.height - trainTopy - en.height), en.height, 5, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-6000, (int)(Screen.height - trainTopy - en.height), en.height, 3, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-2500, (int)(Screen.height - trainTopy - en.height), en.height, 3, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-10000, (int)(Screen.height - trainTopy - en.height), en.height, 4, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-10000, (int)(Screen.height - trainTopy - en.height), en.height, 8, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-10000, (int)(Screen.height - trainTopy - en.height), en.height, 7, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-9000, (int)(Screen.height - trainTopy - en.height), en.height, 6, enWalkRight);
		onScreen.Add(e);
		e = new Enemyt(-7000, (int)(Screen.height - trainTopy - en.height), en.height, 5, enWalkRight);
		onScreen.Add(e);
		textRect = new Rect(200, 20, 300, 100);
		// Assigned only after charx and chary were computed, so those used the character texture
		// set in the inspector.
		character = destinyWalkRight[0];
		textStyle = new GUIStyle();
		textStyle.fontSize = 72;
		textStyle.font = scoreText.font;
		textStyle.normal.textColor = Color.red;
		textRect2 = new Rect(200, Screen.height - 200, 300, 50);
		textStyle2 = new GUIStyle();
		infoText.text = "Time until destination";
		textStyle2.fontSize = 36;
		textStyle2.font = infoText.font;
		textStyle2.normal.textColor = Color.blue;
		batpic = 0;
		musicPlayer.audio.Play();
	}

	public virtual void updateText()
	{
		scoreText.text = RuntimeServices.op_Addition("Score: ", score.ToString());
	}

	public virtual void drawBounds()
	{
		GUI.DrawTexture(backRect1, backPic1);
		GUI.DrawTexture(backRect2, backPic2);
		// The part left of dividex is drawn trainTopy tall and the rest only trainBoty, giving the
		// step between the two roofs.
		GUI.DrawTexture(new Rect(0, (float)(Screen.height - trainTopy), (float)dividex, (float)trainTopy), train);
		GUI.DrawTexture(new Rect((float)dividex, (float)(Screen.height - trainBoty), (float)(Screen.width - dividex), (float)trainBoty), train);
	}

	public virtual void OnGUI()
	{
		drawBounds();
		for (int i = 0; i < onScreen.Count; i++)
		{
			GUI.DrawTexture(new Rect(onScreen[i].xpos, onScreen[i].ypos, en.width, en.height), onScreen[i].picture);
		}
		if (baton)
		{
			GUI.DrawTexture(new Rect((float)batx, (float)baty, bat.width, bat.height), bat);
		}
		// The player is always drawn 64 by 128, the size that checkInBounds and the roof tests
		// assume.
		GUI.DrawTexture(new Rect((float)charx, (float)chary, 64, 128), character);
		// The progress bar fills in step with the 3000-update level timer. For example, with timer
		// 1500 and a 400 px front texture, timerWidth is 200 px, half the bar.
		float timerWidth = timer * timerFront.width / 3000;
		int gap = 20;
		GUI.BeginGroup(new Rect(200, Screen.height - timerBack.height - (3 * gap), timerBack.width, timerBack.height));
		GUI.DrawTexture(new Rect(0, 0, timerBack.width, timerBack.height), timerBack);
		// This inner group is timerWidth wide, so the full-width front texture is clipped to show
		// only the elapsed part.
		GUI.BeginGroup(new Rect(0, 0, timerWidth, timerFront.height));
		GUI.DrawTexture(new Rect(0, 0, timerFront.width, timerFront.height), timerFront);
		GUI.EndGroup();
		GUI.EndGroup();
		GUI.TextArea(textRect, scoreText.text, textStyle);
		GUI.TextArea(textRect2, infoText.text, textStyle2);
	}

	public virtual void checkInBounds()
	{
		// Horizontal position is kept 25 px from either screen edge, counting the 64 px sprite
		// width on the right.
		if (charx < 25)
		{
			charx = 25;
		}
		else if (charx > (Screen.width - 25 - 64))
		{
			charx = Screen.width - 25 - 64;
		}
		else if (charx < dividex && charx >= dividex - moveinc && chary > Screen.height - trainTopy - 128)
		{
			// Stops the player walking left into the taller car while below its roof top; with
			// dividex 800 and moveinc 6, a step from 802 to 796 snaps back to 800.
			charx = dividex;
		}
		if (!onground)
		{
			// Landing runs only while airborne: falling below the lower roof lands there,
			// otherwise being left of dividex and below the higher roof lands on top of it.
			if (chary > Screen.height - trainBoty - 128)
			{
				chary = Screen.height - trainBoty - 128;
				jumping = false;
				onground = true;
				yvel = 0;
			}
			else if (charx < dividex && chary > Screen.height - trainTopy - 128)
			{
				chary = Screen.height - trainTopy - 128;
				jumping = false;
				onground = true;
				yvel = 0;
			}
		}
	}

	public virtual void updateMovement()
	{
		if (!onground)
		{
			// Gravity adds 1 to the downward speed each update.
			yvel += 1;
		}
		if (!jumping && Input.GetKeyDown(KeyCode.UpArrow))
		{
			jumping = true;
			// A jump rises 22+21+...+1 = 253 px over 22 updates before falling, since chary gets
			// yvel after each increment.
			yvel = -22;
			onground = false;
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			// Stepping right off the taller car clears onground, so gravity drops the player to
			// the lower roof.
			if (charx < dividex && (charx + moveinc) >= dividex)
			{
				onground = false;
			}
			charx += moveinc;
			direction = 1;
			if (!attacking)
			{
				// The counter grows 0.1 per update and the int cast picks the frame, so each
				// walking image lasts 10 updates.
				dwalkright += 0.1f;
				if (dwalkright >= destinyWalkRight.Count)
				{
					dwalkright = 0;
				}
				character = destinyWalkRight[(int)dwalkright];
			}
		}
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			charx -= moveinc;
			direction = -1;
			if (!attacking)
			{
				dwalkleft += 0.1f;
				if (dwalkleft >= destinyWalkLeft.Count)
				{
					dwalkleft = 0;
				}
				character = destinyWalkLeft[(int)dwalkleft];
			}
		}
		if (attacking)
		{
			// Attack frames advance at 0.2, 5 updates each; at the end the last frame is kept and
			// attacking clears so walking animation resumes.
			attackpicno += 0.2f;
			if (attackpicno >= attackingPicsr.Count)
			{
				attackpicno = attackingPicsr.Count - 1;
				attacking = false;
			}
			if (direction == 1)
			{
				character = attackingPicsr[(int)attackpicno];
			}
			else
			{
				character = attackingPicsl[(int)attackpicno];
			}
		}
		chary += yvel;
	}

	public virtual void shootBat()
	{
		// Only one bat can be in flight per shot, gated by the canshoot cooldown.
		if (Input.GetKeyDown(KeyCode.Space) && canshoot == 0)
		{
			baton = true;
			attackpicno = 0;
			attacking = true;
			batx = charx;
			baty = chary;
			batv = posbatv * direction;
			// Set to 60 and decremented in this same call, so canshoot reaches zero 59 updates
			// later and the next shot is possible 60 updates after this one.
			canshoot = canshootmax;
		}
		if (canshoot != 0)
		{
			canshoot--;
		}
	}

	public virtual void updateBat()
	{
		if (baton)
		{
			batx += batv;
			// The bat vanishes off either screen edge or when its bottom dips below the higher
			// roof while left of dividex.
			if ((batx + bat.width) < 0)
			{
				baton = false;
			}
			else if (batx > Screen.width)
			{
				baton = false;
			}
			else if ((baty + bat.height) > (Screen.height - trainTopy) && batx < dividex)
			{
				baton = false;
			}
			// The sign of batv chooses the right- or left-facing frames, each shown 10 updates.
			if (batv > 0)
			{
				batpic += 0.1f;
				if (batpic >= batRight.Count)
				{
					batpic = 0;
				}
				bat = batRight[(int)batpic];
			}
			else
			{
				batpic += 0.1f;
				if (batpic >= batLeft.Count)
				{
					batpic = 0;
				}
				bat = batLeft[(int)batpic];
			}
		}
	}

	public virtual void updateEnemies()
	{
		for (int i = 0; i < onScreen.Count; i++)
		{
			// Guards later checks after a removal, because RemoveAt shifts the next enemy into
			// index i.
			bool removed = false;
			onScreen[i].update();
			// A hit needs the enemy's top edge inside the bat's vertical span and horizontal
			// overlap, tested both ways: enemy over the bat's left edge, or bat over the enemy's
			// left edge.
			if (baton && onScreen[i].ypos >= baty && onScreen[i].ypos <= (baty + bat.height))
			{
				if ((onScreen[i].xpos + en.width) >= batx && onScreen[i].xpos <= batx)
				{
					onScreen.RemoveAt(i);
					i--;
					baton = false;
					removed = true;
					// Each bat hit scores 1 and uses up the bat.
					score++;
				}
				else if ((batx + bat.width) >= onScreen[i].xpos && batx <= onScreen[i].xpos)
				{
					onScreen.RemoveAt(i);
					i--;
					baton = false;
					removed = true;
					score++;
				}
			}
			// Touching the player removes the enemy without changing the score.
			if (!removed && onScreen[i].ypos >= chary && onScreen[i].ypos <= (chary + character.height))
			{
				if ((onScreen[i].xpos + en.width) >= charx && onScreen[i].xpos <= charx)
				{
					removed = true;
					onScreen.RemoveAt(i);
					i--;
				}
				else if ((charx + character.width) >= onScreen[i].xpos && charx <= onScreen[i].xpos)
				{
					removed = true;
					onScreen.RemoveAt(i);
					i--;
				}
			}
			if (!removed && onScreen[i].xpos > Screen.width)
			{
				onScreen.RemoveAt(i);
				i--;
				// An enemy that passes the right edge scores 2.
				score += 2;
			}
		}
	}

	public virtual void Update()
	{
		timer++;
		// At 3000 updates the level ends and "Level 5" loads.
		if (timer == 3000)
		{
			Application.LoadLevel("Level 5");
		}
		// Restarts the music whenever it stops, so it loops.
		if (!musicPlayer.audio.isPlaying)
		{
			musicPlayer.audio.Play();
		}
		backRect1.x = backRect1.x - 20;
		backRect2.x = backRect2.x - 20;
		// Each panel is 1280 px wide and moves 20 px per update; when one reaches x 0 the other is
		// placed right after it with a random picture, every 64 updates.
		if (backRect1.x == 0)
		{
			backRect2.x = 1280;
			backPic2 = possiblePics[UnityEngine.Random.Range(0, possiblePics.Count)];
		}
		else if (backRect2.x == 0)
		{
			backRect1.x = 1280;
			backPic1 = possiblePics[UnityEngine.Random.Range(0, possiblePics.Count)];
		}
		// Bounds follow movement so clamping happens before collisions, and shootBat precedes
		// updateBat so a new bat moves on the same update.
		updateMovement();
		checkInBounds();
		shootBat();
		updateBat();
		updateEnemies();
		updateText();
	}

	public virtual void Main()
	{
	}

	public TrainScript2()
	{
		leftBound = 25;
	}

	public Texture2D train;

	public Texture2D bat;

	/// <summary>
	/// Fractional frame counter for the bat animation, cast to int when indexing.
	/// </summary>
	public double batpic;

	public List<Texture2D> batRight;

	public List<Texture2D> batLeft;

	public Texture2D character;

	public Texture2D en;

	public double charx;

	public double chary;

	public bool jumping;

	public double yvel;

	public double rightBound;

	public double leftBound;

	/// <summary>
	/// Screen x where the higher roof on the left meets the lower roof on the right.
	/// </summary>
	public double dividex;

	public double trainTopy;

	public double trainBoty;

	public bool onground;

	public double moveinc;

	/// <summary>
	/// Updates left before another shot; zero means ready.
	/// </summary>
	public int canshoot;

	public int canshootmax;

	public double batx;

	public double baty;

	public bool baton;

	public double batv;

	public double posbatv;

	/// <summary>
	/// 1 when facing right and -1 when facing left; it sets the bat's direction and the attack
	/// frames.
	/// </summary>
	public int direction;

	/// <summary>
	/// Live enemies; entries are removed when hit, touched or past the right edge.
	/// </summary>
	public List<Enemyt> onScreen;

	/// <summary>
	/// Updates elapsed in this level, also driving the progress bar.
	/// </summary>
	public int timer;

	public int score;

	public GUIText scoreText;

	public Rect textRect;

	public GUIStyle textStyle;

	public GUIText infoText;

	public Texture2D backPic1;

	public Texture2D backPic2;

	public Rect backRect1;

	public Rect backRect2;

	public List<Texture2D> possiblePics;

	public List<Texture2D> destinyWalkRight;

	public double dwalkright;

	public List<Texture2D> destinyWalkLeft;

	public double dwalkleft;

	public List<Texture2D> enWalkRight;

	public GameObject musicPlayer;

	public Texture2D timerBack;

	public Texture2D timerFront;

	public Rect textRect2;

	public GUIStyle textStyle2;

	public List<Texture2D> attackingPicsr;

	public List<Texture2D> attackingPicsl;

	public double attackpicno;

	public bool attacking;
}
