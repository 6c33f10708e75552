using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Level1Script : MonoBehaviour
{
    public Texture2D Destiny; //main character texture
    public Texture2D enemypic; //enemy texture
    public GameObject musicPlayer; //Music player for level music
    public GameObject deathSound; //Music player for the sound a death makes
    public bool jumping; //is jumping?
    public double yvel; //velocity of the character in the y (up/down) direction
    public Texture2D platform;
    public int hp; //the player's health
    public double leftbound;	// left boundary
    public double upperbound;	// upper boundary
    public double lowerbound;	// lower boundary
    public bool onground; //whether or not the character is on the ground
    public double moveinc; //amount the character moves each function call left or right
    public int direction; //which direction the character is facing (1 = right, -1 = left)
    public Rect charRect; //character rectangle with position
    public bool isBat; //is a bat character?
    public bool attacking; //is attacking?
    public bool immune; //is immune from damage?
    public int immunetimer; //time the character has been immune
    public int maximmunetime; //the limit of the time of immunity
    public List<Texture2D> destinyWalkRight; //pictures of character walking right
    public double dwalkright; //spot in pictures when walking right
    public List<Texture2D> destinyWalkLeft; //pictures of character walking left
    public double dwalkleft; //spot in pictures when walking left
    public List<Texture2D> destinyDeath; //death pictures
    public double ddeath; //spot in death pictures
    public List<Texture2D> backgrounds; //background pictures
    public List<Rect> backgroundrects; //background rectangles
    public List<Enemy> enemies; //list of the enemies on the level
    public List<Boundary> rects; //boundaries
    public float switchTime; //amount of time before the switch
    public List<Texture2D> enWalkRight; //enemy pictures for facing right
    public List<Texture2D> enWalkLeft; //enemy pictures for facing left
    public List<Texture2D> enDeath; //enemy death pictures
    public bool dead; //whether the character has died or not
    public float hpFGMaxWidth; //starting width of health bar
    public int enemyhp; //hp of the enemies
    public int enemymoveinc; //amount the enemies move each function call
    public Texture2D hpBG; //the background of the health bar
    public Texture2D hpFG; //the foreground of the health bar
    public List<Texture2D> attackingPicsr; //attacking pictures for facing right
    public List<Texture2D> attackingPicsl; //attacking pictures for facing left
    public double attackpicno; //position in attacking pictures

    //destroy the title music player if it is still around from the title scene
    public virtual void Awake()
    {
        // Looking the object up by name means the title scene's music object must be called
        // exactly "TitleMusic".
        GameObject temp = GameObject.Find("TitleMusic");
        if (temp)
        {
            GameObject.Destroy(temp);
        }
    }

    public virtual void Start()
    {
        ddeath = 0;

        attacking = false;
        attackpicno = 0;

        immune = false;

        immunetimer = 0;
        // 30 frames of immunity after each hit keeps an overlapping enemy from taking 10 hp on
        // every frame.
        maximmunetime = 30;

        dead = false;

        hpFGMaxWidth = hpFG.width;

        switchTime = .2f;

        yvel = 0;

        jumping = false;

        // The health bar width in OnGUI divides by this same 150, so the two must change together.
        hp = 150;
        leftbound = 0;
        upperbound = 0;
        lowerbound = Screen.height;
        onground = true;

        moveinc = 6;

        direction = 1;

        isBat = false;
        immune = false;

        // The player starts at x = half the screen width, which is where scrolling begins. That
        // means the first step right already scrolls.
        charRect = new Rect(Screen.width / 2, Screen.height * 3 / 5, Destiny.width, Destiny.height);

        enemies = new List<Enemy>();
        rects = new List<Boundary>();

        //set the start and end positions for the backgrounds
        for (int i = 0; i < backgrounds.Count; i++)
        {
            // The backgrounds are laid side by side, each one screen wide. With four backgrounds
            // on an 800 px screen, they sit at x = 0, 800, 1600 and 2400.
            Rect brect = new Rect(Screen.width * 1 * i, 0, Screen.width, Screen.height);
            // This adds to the list set in the inspector rather than a new one, so that list
            // should start out empty.
            backgroundrects.Add(brect);
        }

        //Here are all the enemies and their beginning locations
        Rect enrect = new Rect(1200, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        Enemy en = new Enemy(enrect, 4, 500, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(2400, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 1, 500, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(3500, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 1, 500, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(4800, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 1, 500, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(5700, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 3, 700, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(6000, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 1, 500, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(7000, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 2, 600, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(8300, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 5, 1000, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(9000, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 3, 500, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        enrect = new Rect(10000, Screen.height * 3 / 5, enemypic.width, enemypic.height);
        en = new Enemy(enrect, 4, 500, enWalkRight, enWalkLeft, enDeath, false);
        enemies.Add(en);

        // This replaces the inspector texture with the first walk frame. charRect was sized
        // earlier from the old texture.
        Destiny = destinyWalkRight[0];

        musicPlayer.audio.Play();
    }

    public virtual void OnGUI()
    {
        for (int i = 0; i < backgrounds.Count; i++)
        {
            GUI.DrawTexture(backgroundrects[i], backgrounds[i]);
        }

        for (int i = 0; i < enemies.Count; i++)
        {
            GUI.DrawTexture(enemies[i].rect, enemies[i].currPic);
        }

        GUI.DrawTexture(charRect, Destiny);

        // The bar width scales with hp. At 150 hp it is full width. At 75 hp on a 200 px bar it is
        // 100 px.
        float hpWidth = (hp * hpFGMaxWidth / 150f);

        int padding = 20;

        GUI.BeginGroup(new Rect(Screen.width - hpBG.width - padding, padding, hpBG.width, hpBG.height));
        GUI.DrawTexture(new Rect(0, 0, hpBG.width, hpBG.height), hpBG);

        // The inner group clips the full-width foreground texture to hpWidth, instead of stretching
        // it.
        GUI.BeginGroup(new Rect(0, 0, hpWidth, hpFG.height));
        GUI.DrawTexture(new Rect(0, 0, hpFG.width, hpFG.height), hpFG);
        GUI.EndGroup();

        GUI.EndGroup();


        if (dead == true)
        {
            //store the size of the blah
            int sizeX = 200;
            int sizeY = 160;
            //floats cause they are percentages
            float posX = Screen.width * .5f;
            float posY = Screen.height * .5f;

            //store stuff as ints cause they are pixel dimensions
            int halfX = (int)(sizeX * .5f);
            int halfY = (int)(sizeY * .5f);

            //subtract because we want the middle to be the center
            GUI.BeginGroup(new Rect(posX - (halfX), posY - halfY, sizeX, sizeY));
            GUI.Box(new Rect(0, 0, sizeX, sizeY), "You died!");

            //v for button
            int sizeButtonX = 150;
            int sizeButtonY = 100;

            if (GUI.Button(new Rect(halfX - (sizeButtonX * .5f), halfY - (sizeButtonY * .5f), sizeButtonX, sizeButtonY), "Try Again?"))
            {
                // This reloads the whole scene, so every field is reset by Start.
                Application.LoadLevel("Level 1");
            }
            GUI.EndGroup();

        }
    }

    //make the player take damage, if not immune
    public virtual void takeDamage()
    {
        if (!immune)
        {
            immune = true;
            immunetimer = maximmunetime;
            // Fifteen hits from 150 hp bring it to 0 and set dead.
            hp = hp - 10;

            if (hp <= 0)
            {
                dead = true;
            }
        }
    }

    //manage the character's movement in all forms - left and right - and allow for death, etc.
    public virtual void updateMovement()
    {
        //if the character is immune, do timer updates
        if (immune)
        {
            immunetimer = immunetimer - 1;

            // This relies on the timer counting down by exactly 1 from maximmunetime. Checking ==
            // 0 would miss it if it ever skipped past.
            if (immunetimer == 0)
            {
                immune = false;
            }
        }

        //Mechanics for jumping
        if (!onground)
        {
            // Gravity adds 1 px per frame to yvel. A jump starting at -22 rises for 22 frames,
            // about 253 px, before it starts to fall.
            yvel = yvel + 1;
        }

        if (!jumping && Input.GetKeyDown(KeyCode.UpArrow))
        {
            jumping = true;
            yvel = -22;
            onground = false;
        }

        //if right key is pressed
        if (Input.GetKey(KeyCode.RightArrow))
        {
            //if attacking do not increment or decrement picture
            //only left and right pictures
            if (!attacking)
            {
                dwalkright = dwalkright + .1;

                if (dwalkright >= destinyWalkRight.Count)
                {
                    dwalkright = 0;
                }

                Destiny = destinyWalkRight[(int)dwalkright];
            }

            //if the player is at the middle of the screen and the level end is not reached yet
            //the surroundings move rather than the player

            if ((backgroundrects[backgroundrects.Count - 1].x != 0) && charRect.x >= Screen.width / 2)
            {

                //move all the background rectangles
                for (int i = 0; i < backgroundrects.Count; i++)
                {
                    Rect change = backgroundrects[i];
                    change.x = (float)(change.x - moveinc);
                    backgroundrects[i] = change;

                }

                //if the background is going to prove to be constant
                //move the character some amount rather than the background
                if (backgroundrects[backgroundrects.Count - 1].x < 0)
                {
                    charRect.x = charRect.x + (backgroundrects[backgroundrects.Count - 1].x * -1);

                    Rect placed = backgroundrects[backgroundrects.Count - 1];
                    placed.x = 0;
                    backgroundrects[backgroundrects.Count - 1] = placed;
                }

                //adjust the enemys side to side the same amount as the background does
                for (int i = 0; i < enemies.Count; i++)
                {
                    Enemy change = enemies[i];
                    // Enemies are shifted by moveinc here, even in the overshoot case above, so
                    // they can end up a few pixels off from the snapped backgrounds.
                    change.rect.x = (float)(change.rect.x - moveinc);
                    enemies[i] = change;
                }
            }

            //if the character is not at the middle of the screen yet, the 
            //character proceeds to move rather than the background
            else
            {
                charRect.x = (float)(charRect.x + moveinc);


                //if the character proceeds to run off the right end of the screen,
				//it is held at the right edge and the next cutscene is loaded.
                if (charRect.right > Screen.width)
                {
                    charRect.x = Screen.width - charRect.width;
                    Application.LoadLevel("PreLevel2NewMechanicCutscene");
                }
            }

            //assign the direction of the character to the right
            direction = 1;
        }

        //if the character is moving to the left
        else if (Input.GetKey(KeyCode.LeftArrow))
        {

            //if attacking do not increment or decrement picture
            //only left and right pictures
            if (!attacking)
            {
                dwalkleft = dwalkleft + .1;

                if (dwalkleft >= destinyWalkLeft.Count)
                {
                    dwalkleft = 0;
                }

                Destiny = destinyWalkLeft[(int)dwalkleft];
            }


            //if the player is at the middle of the screen and the level start is not reached yet
            //the surroundings move rather than the player
            if ((backgroundrects[0].x != 0) && charRect.x <= Screen.width / 2)
            {

                //move all the background rectangles
                for (int i = 0; i < backgroundrects.Count; i++)
                {
                    Rect change = backgroundrects[i];
                    change.x = (float)(change.x + moveinc);
                    backgroundrects[i] = change;

                }

                //adjust the enemys side to side the same amount as the background does
                for (int i = 0; i < enemies.Count; i++)
                {
                    Enemy change = enemies[i];
                    change.rect.x = (float)(change.rect.x + moveinc);
                    enemies[i] = change;
                }
            }

            //if the character is not at the middle of the screen yet, the 
			//character proceeds to move rather than the background
            else
            {
                charRect.x = (float)(charRect.x - moveinc);

                //if the character moves off the screen, it is set back at 0 on the x axis
                if (charRect.x < 0)
                {
                    charRect.x = 0;
                }
            }

            //assign the direction of the character to the left
            direction = -1;
        }

        //for each enemy
        for (int i = 0; i < enemies.Count; i++)
        {
            Enemy change = enemies[i]; //make a change Enemy object to work with and update the main one later
            change.update(); //updates the object's movement
            enemies[i] = change; //update the main Enemy object

            //do damage
            if (charRect.Overlaps(enemies[i].rect) && !enemies[i].dead)
            {
                //if the enemy and the character are moving right together
                if (enemies[i].dir == 1 && direction == 1 && (charRect.x > enemies[i].rect.x))
                {
                    takeDamage();
                }

                //if the enemy and the character are moving left together
                else if (enemies[i].dir == -1 && direction == -1 && (charRect.x < enemies[i].rect.x))
                {
                    takeDamage();
                }

                else if (enemies[i].dir != direction)
                {
                    takeDamage();
                }
            }

        }

        //update the character's velocity in the y direction
        charRect.y = (float)(charRect.y + yvel);

        if (charRect.y >= Screen.height * 3 / 5)
        {
            onground = true;
            jumping = false;
            yvel = 0;

            charRect.y = Screen.height * 3 / 5;
        }

        //if the attack button is pressed and the character is not already attacking, enter the attacking phase
        if (Input.GetKeyDown(KeyCode.Space) && !attacking)
        {
            attacking = true;
            attackpicno = 0;
        }

        //if the character is attacking
        if (attacking)
        {
            //increment the position in the attacking picture array
            attackpicno = attackpicno + .2;


            //if the character reaches the final attacking picture, assign the picture to the last one and end attacking
            if (attackpicno >= attackingPicsr.Count)
            {
                attackpicno = attackingPicsr.Count - 1;
                attacking = false;
            }

            //change the character's picture to the attacking picture in the direction
            if (direction == 1)
            {
                Destiny = attackingPicsr[(int)attackpicno];
            }

            else
            {
                Destiny = attackingPicsl[(int)attackpicno];
            }

            //do damage to the enemies if they overlap 
            for (int i = 0; i < enemies.Count; i++)
            {
                //checks to see if the the direction of the enemy and the character are the same
                if (charRect.Overlaps(enemies[i].rect) && !enemies[i].dead && enemies[i].dir == direction)
                {
                    //facing right
                    if (direction == 1)
                    {
						//if the player is to the left of the enemy, kill the enemy
                        if (charRect.right <= (enemies[i].rect.x) + (enemies[i].rect.width/2))
                        {
                            enemies[i].killed();
                            break;
                        }
                    }

                    //facing left
                    else
                    {
						//if the player is to the right of the enemy, kill the enemy
                        if (charRect.x >= (enemies[i].rect.x) + (enemies[i].rect.width/2))
                        {
                            enemies[i].killed();
                            break;
                        }
                    }
                }
            }
        }

    }

    public virtual void Update()
    {



        //if the player has not died run game mechanics
        if (dead == false)
        {
            // Music is restarted whenever it stops, so the track loops while the player is alive.
            if (!musicPlayer.audio.isPlaying)
            {
                musicPlayer.audio.Play();

            }

            updateMovement();
        }

        //if the player has died, set off the death mechanics
        else
        {
            //turn off music player and turn on death musicPlayer
            if (musicPlayer.audio.isPlaying)
            {
                musicPlayer.audio.Stop();
                deathSound.audio.Play();
            }

			//if the player has not reached the end of the death pictures
            //increment to the next positon, set the picture, and raise the positon to make it look like its falling
            if (ddeath < (destinyDeath.Count - 1))
            {
                ddeath = ddeath + .1;

                Destiny = destinyDeath[(int)ddeath];

                charRect.y = charRect.y + .5f;
            }

        }
    }
}
