/*
 * Runs a side-scrolling level: the player walks and jumps along a two-height floor drawn with the
 * train texture, throws a bat, and enemies walk in from the left. Start sets geometry, cooldowns,
 * a fixed list of enemies and text styles, and relies on the inspector to supply textures, GUIText
 * objects and the music player. Each Update advances a frame counter, scrolls two background
 * panels, then runs the movement, bounds, bat and enemy steps in that order. OnGUI draws the
 * resulting state. Timing counts frames, so the level lasts 3000 Update calls before Level 3
 * loads.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TrainScript : MonoBehaviour {

	public Texture2D train;
	public Texture2D bat;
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
	public double dividex;
	public double trainTopy;
	public double trainBoty;
	public bool onground;
	public double moveinc;
	public int canshoot;
	public int canshootmax;
	public double batx;
	public double baty;
	public bool baton;
	public double batv;
	public double posbatv;
	public int direction;
	public List<Enemyt> onScreen;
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
	
	//Attack States
	public List<Texture2D> attackingPicsr;
	public List<Texture2D> attackingPicsl;
	public double attackpicno;
	public bool attacking;


	public TrainScript(){
		leftBound = 25;
	}

	// Use this for initialization
	public void Start () {
		
		//by default not attacking
		attacking = false;
		attackpicno = 0;

		//Setting Up Charaxter Image
		rightBound = Screen.width;

		//Setting up Backgrounds and scoring and clock
		backRect1 = new Rect (0, 0, 1280, 720);
		backRect2 = new Rect (1280, 0, 1280, 720);
		score = 0;
		timer = 0;

		//Move increment
		dwalkleft = 0;
		dwalkright = 0;
		moveinc = 6;

		//Setting Up Train Variables
		dividex = 800;
		// Floor heights are measured up from the screen bottom: left of dividex the floor is 400
		// pixels tall, right of it 200, as drawBounds draws them.
		trainBoty = 200;
		trainTopy = 400;

		//Setting Cd for bat use
		canshootmax = 60;
		canshoot = 0;

		//Bat velocity;
		posbatv = 12;

		//Setting initial direction
		direction = -1;

		baton = false;
		// This uses the character texture assigned in the inspector, before it is replaced by the
		// first walk frame further down, so that field must be set.
		charx = rightBound - 2 * character.width;
		chary = Screen.height - trainBoty - character.height;
		onground = true;

		onScreen = new List<Enemyt> ();

		// Each enemy starts off screen to the left, standing on the raised floor; at speed 4 the
		// one at x -700 needs 175 updates to reach x 0.
		Enemyt enemy = new Enemyt (-100, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-700, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-1300, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-2000, Screen.height - (int)trainTopy - en.height, en.height, 6, enWalkRight);
		onScreen.Add(enemy);

		enemy = new Enemyt(-2700, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);

		enemy = new Enemyt(-3500, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);

		enemy = new Enemyt(-5000, Screen.height - (int)trainTopy - en.height, en.height, 6, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-6000, Screen.height - (int)trainTopy - en.height, en.height, 8, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-5000, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-7000, Screen.height - (int)trainTopy - en.height, en.height, 5, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-2500, Screen.height - (int)trainTopy - en.height, en.height, 3, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-7000, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-8000, Screen.height - (int)trainTopy - en.height, en.height, 5, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-9000, Screen.height - (int)trainTopy - en.height, en.height, 6, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-10000, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-10000, Screen.height - (int)trainTopy - en.height, en.height, 6, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-10000, Screen.height - (int)trainTopy - en.height, en.height, 7, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-13000, Screen.height - (int)trainTopy - en.height, en.height, 7, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-12000, Screen.height - (int)trainTopy - en.height, en.height, 6, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-11000, Screen.height - (int)trainTopy - en.height, en.height, 4, enWalkRight);
		onScreen.Add(enemy);
		
		enemy = new Enemyt(-7000, Screen.height - (int)trainTopy - en.height, en.height, 5, enWalkRight);
		onScreen.Add(enemy);
		
		
		
		
		
		textRect = new Rect (200, 20, 300, 100);

		character = destinyWalkRight [0];

		textStyle = new GUIStyle ();
		textStyle.fontSize = 72;
		textStyle.font = scoreText.font;
		textStyle.normal.textColor = Color.red;

		textRect2 = new Rect (200,Screen.height - 200, 300, 50);
		
		textStyle2 = new GUIStyle ();
		infoText.text = "Time until destination";
		textStyle2.fontSize = 36;
		textStyle2.font = infoText.font;
		textStyle2.normal.textColor = Color.blue;
		batpic = 0;

		musicPlayer.audio.Play ();



	}
	

	public void updateText () {
		
		scoreText.text = "Score: " + score.ToString ();
	}
	
	public void drawBounds () {
		GUI.DrawTexture (backRect1, backPic1);
		GUI.DrawTexture (backRect2, backPic2);
		// Left of dividex the floor texture fills trainTopy pixels up from the bottom, right of it
		// trainBoty, giving the raised and lowered sections that checkInBounds collides with.
		GUI.DrawTexture (new Rect(0, (float)(Screen.height - trainTopy), (float)dividex, (float)trainTopy), train);
		GUI.DrawTexture (new Rect((float)dividex, Screen.height - (float)trainBoty, Screen.width - (float)dividex, (float)trainBoty), train);
	}

	public void OnGUI () {
		drawBounds ();
		for (int i = 0; i < onScreen.Count; i++){
			GUI.DrawTexture(new Rect(onScreen[i].xpos, onScreen[i].ypos, en.width, en.height), onScreen[i].picture);
		}
		if(baton){
			GUI.DrawTexture(new Rect((float)batx, (float)baty, bat.width, bat.height), bat);
		}
		GUI.DrawTexture(new Rect((float)charx, (float)chary, 64, 128), character);
		// The progress bar width scales with timer over 3000 frames; with integer math, a 400-wide
		// texture at timer 1500 gives 200.
		float timerWidth = timer * timerFront.width / 3000;
		int gap = 20;
		GUI.BeginGroup(new Rect (200,Screen.height - timerBack.height - (3 * gap),timerBack.width,timerBack.height));
		GUI.DrawTexture (new Rect (0, 0, timerBack.width, timerBack.height), timerBack);
		GUI.BeginGroup(new Rect (0, 0, timerWidth, timerFront.height));
		GUI.DrawTexture (new Rect (0, 0, timerFront.width, timerFront.height), timerFront);
		GUI.EndGroup();
		GUI.EndGroup();
		GUI.TextArea(textRect, scoreText.text, textStyle);
		GUI.TextArea(textRect2, infoText.text, textStyle2);
	}

	public void checkInBounds () {

		//Dividing Sides of Level
		if (charx < 25) { 
			charx = 25;
		}
		else if (charx > Screen.width - 25 - 64) {
			charx = Screen.width - 25 - 64;
		}
		else if (charx >= dividex) { 
			//no action
		}
		else if (charx >= dividex - moveinc && chary > Screen.height - trainTopy - 128) {
			charx = dividex;
		}

		//Gravity and Jumping
		if (!onground) {
			// Landing: below the lower floor the character is placed on it; left of dividex it
			// lands on the raised floor top. The 128 is the drawn character height.
			if (chary > Screen.height - trainBoty - 128) {
				chary = Screen.height - trainBoty - 128;
				jumping = false;
				onground = true;
				yvel = 0;
			}
			else if (charx < dividex && chary > Screen.height - trainTopy - 128) {
				chary = Screen.height - trainTopy - 128;
				jumping = false;
				onground = true;
				yvel = 0;
			}
		}
	}
	
	public void updateMovement () {
		if (!onground)
			yvel += 1;

		if (!jumping && (Input.GetKeyDown (KeyCode.UpArrow))) {
			jumping = true;
			// A jump starts at -22 and gains 1 per frame, rising 22+21+...+1 = 253 pixels before
			// falling.
			yvel = -22;
			onground = false;
		}
		if (Input.GetKey (KeyCode.RightArrow)) {

			if (charx >= dividex ) { 
				//no action
			}else if (charx + moveinc >= dividex) {
				onground = false;
			}
			charx += moveinc;
			direction = 1;
			if(!attacking) {
				// Walk frames advance 0.1 per held frame, so each image shows for about ten
				// frames; attack frames take priority.
				dwalkright+=.1f;
				if(dwalkright>= destinyWalkRight.Count)
					dwalkright = 0;
				character = destinyWalkRight[(int)dwalkright];
			}
		}
		if (Input.GetKey (KeyCode.LeftArrow)) {
			charx -= moveinc;
			direction = -1;
			if(!attacking) {
				dwalkleft+=.1f;
				if(dwalkleft >= destinyWalkLeft.Count)
					dwalkleft = 0;
				character = destinyWalkLeft[(int)dwalkleft];
			}
		}

		if (attacking) {
			// The attack runs at 0.2 per frame and ends on its last frame; its index is bounded by
			// attackingPicsr alone, so attackingPicsl needs at least as many images.
			attackpicno +=.2f;
			if(attackpicno >= attackingPicsr.Count){
				attackpicno = attackingPicsr.Count - 1;
				attacking = false;
			}
			if(direction == 1)
			character = attackingPicsr[(int)attackpicno];
			else
				character = attackingPicsl[(int)attackpicno];
		}

		chary += yvel;
	}

	public void shootBat () {
		// A throw needs a fresh Space press, an expired cooldown and no attack in progress; the
		// bat starts at the character's position.
		if (Input.GetKeyDown (KeyCode.Space) && canshoot == 0) {
			if(!attacking){
				baton = true;
				attacking = true;
				attackpicno = 0;
				batx = charx;
				baty = chary;
				batv = posbatv * direction;
				canshoot = canshootmax;
				//the animation for the bat being thrown is attacking picsr and l
			}
		}
		if (canshoot != 0)
			canshoot -= 1;
	}

	public void updateBat () {
		if (baton) {
			batx += batv;
			// The bat ends when it is fully off the left or right edge, or when its bottom is
			// below the raised floor while it is over the left section. baty never changes after
			// the throw.
			if (batx + bat.width < 0) {
				baton = false;
			} else if (batx > Screen.width) {
				baton = false;
			}else if (baty + bat.height > Screen.height - trainTopy && batx < dividex) {
				baton = false;
			}
			if(batv > 0){
					batpic+=.1f;
					if(batpic >= batRight.Count)
						batpic = 0;
					bat = batRight[(int)batpic];
				}
				else{
					batpic+=.1f;
					if(batpic >= batLeft.Count)
						batpic = 0;
					bat = batLeft[(int)batpic];
				}
		}
	}

	public void updateEnemies () {
		// Removing at i and stepping i back keeps the next enemy from being skipped; removed stops
		// later checks from touching a shifted index.
		for(int i = 0;i < onScreen.Count; i++){
			bool removed = false;
			onScreen[i].update();
			if(baton){
				//we know bat falling within genral range base on y axis
				if(onScreen[i].ypos >= baty && onScreen[i].ypos <= baty + bat.height){
					// Horizontal overlap is found in two cases: the bat's left edge inside the
					// enemy, or the enemy's left edge inside the bat. A hit scores 1 and uses up
					// the bat.
					if(onScreen[i].xpos + en.width >= batx && onScreen[i].xpos <= batx){
						onScreen.RemoveAt(i);
						i--;
						baton = false;
						removed = true;
						score+=1;
						
					}else if(batx + bat.width >= onScreen[i].xpos && batx <= onScreen[i].xpos){
						onScreen.RemoveAt(i);
						i--;
						baton = false;
						removed = true;
						score+=1;
					}
				}
			}
			if(!removed){
				// Touching the character removes the enemy with no score change, while an enemy
				// that walks past the right edge scores 2.
				if(onScreen[i].ypos >= chary && onScreen[i].ypos <= chary + character.height){
					if(onScreen[i].xpos + en.width >= charx && onScreen[i].xpos <= charx){
						removed = true;
						onScreen.RemoveAt(i);
						i--;
					}else if(charx + character.width >= onScreen[i].xpos && charx <= onScreen[i].xpos){
						removed = true;
						onScreen.RemoveAt(i);
						i--;
					}
				}
			}
			if(!removed)
			{
				if(onScreen[i].xpos > Screen.width){
					onScreen.RemoveAt(i);
					i--;
					score += 2;
				}
			}
		}
	}

	// Update is called once per frame
	public void Update () {

		timer++;

		if (timer == 3000) {
			Application.LoadLevel("Level 3");
		}


		if(!musicPlayer.audio.isPlaying)
			musicPlayer.audio.Play();

		
		backRect1.x = backRect1.x - 20;
		backRect2.x = backRect2.x - 20;
		// Both panels move 20 per frame, and 1280 is 64 steps of 20, so the equality tests hit
		// exactly: after 64 frames the second panel reaches 0, and the first, now at -1280, jumps
		// to 1280 with a random new picture.
		if (backRect1.x == 0) {
			backRect2.x = 1280;
			backPic2 = possiblePics[Random.Range(0, possiblePics.Count)];
		}else if (backRect2.x == 0) {
			backRect1.x = 1280;
			backPic1 = possiblePics[Random.Range(0, possiblePics.Count)];
		}

		// Movement runs before checkInBounds so the position is corrected in the same frame, and
		// the bat is moved before enemies test against it.
		updateMovement ();
		checkInBounds ();

		shootBat ();
		updateBat ();

		updateEnemies ();

		updateText ();
	}
}
