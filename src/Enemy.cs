using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is a plain class, not a struct, so the copy-back in Level1Script assigns the same reference
/// it read.
/// </summary>
[System.Serializable]
public class Enemy
{
    public Rect rect; //rectangle with the position of the enemy
    public int moveinc; //move increment
    public int distance; //distance to move back and forth
    public List<Texture2D> picturesr; //list of enemy pictures when facing right
    public List<Texture2D> picturesl; //list of enemy pictures when facing left
    public List<Texture2D> picturesdeath; //list of pictures for enemy death
    public Texture2D currPic;
    public int dir; //direction (1 = right, -1 = left)
    public int moved; //the amount the enemy has moved so far in the current direction
    public double placer; //spot in right picture array
    public double placel; //spot in left picture array
    public double deathplace; //spot in death pictures array
    public bool dead; //whether or not the enemy has been killed
    public Texture2D deadpic; //dead picture
    public bool isMaid; //is a maid enemy

    public Enemy(Rect rect, int moveinc, int distance, List<Texture2D> picturesr, List<Texture2D> picturesl, List<Texture2D> picturesdeath, bool isMaid)
    {
        this.rect = rect;
        this.moveinc = moveinc;
        this.distance = distance;
        this.picturesr = picturesr;
        this.picturesl = picturesl;
        this.picturesdeath = picturesdeath;
        this.isMaid = isMaid;

        dir = 1;
        dead = false;
        // This needs a non-empty right-facing list, or it throws at construction.
        currPic = this.picturesr[0];
        moved = 0;
        placer = 0;
        placel = 0;
        deathplace = 0;
    }

    //Function to switch direction
    public virtual void switchDirection()
    {
        dir = dir * -1;
    }   

    //set the state of the enemy to killed
    public virtual void killed()
    {
        dead = true;
        // Throws if the death list is empty. Dead enemies are still drawn and scrolled, and the
        // dead checks only skip them for damage.
        currPic = picturesdeath[0];
    }

    //update the location and position of the enemy
    public virtual void update()
    {
        //if the enemy has not been killed
        if (!dead)
        {
            //if dir is right
            if (dir == 1)
            {
                // moved follows the offset from the start point, from 0 up to distance. For
                // example, with moveinc 4 and distance 500 the enemy turns after 125 steps.
                rect.x = rect.x + moveinc; //increment to the right
                moved = moved + moveinc;
                //if the distance has been exceeded, switch direction
                if (moved >= distance)
                {
                    switchDirection();
                }
            }

            //if dir is left
            else
            {
                rect.x = rect.x - moveinc; //increment to the left
                moved = moved - moveinc;
                // The enemy turns when it gets back to or behind its start point, so it patrols
                // between its start and start plus distance.
                if (moved <= 0)
                {
                    switchDirection();
                }	
            }

            //if dir is right, proceed through the positions in the pictures for facing right
            if (dir == 1)
            {
                // At 0.1 per call, each picture stays for about 10 frames.
                placer = placer + .1f; //the place in the big list increases slowly, .1 units per 
				//function call

                //if the enemy has reached the end of its sequence of pictures
                //the spot in the list is assigned back to 0
                if (placer > picturesr.Count)
                {
                    placer = 0;
                }

                //the position in the list of pictures is rounded down to the nearest int
                currPic = picturesr[(int)placer];
            }

            //if dir is left, proceed through the positions in the pictures for facing left
            else
            {
                placel = placel + .1f; //the place in the big list increases slowly, .1 units per 
				//function call

                //if the end of the sequence is reached, return to the beginning
                if (placel > picturesl.Count)
                {
                    placel = 0;
                }

                //the position in the list is rounded down to the nearest int
                currPic = picturesl[(int)placel];
            }
        }
        //if the enemy has been killed
        //only run it if the enemy has not reached the target place in the death pictures
        else if (deathplace < (picturesdeath.Count - 1))
        {
            deathplace = deathplace + .1f; //increment the position in the list of pictures
            
            //if the end of the list is reached, end at the last position
            if (deathplace > picturesdeath.Count - 1)
            {
                deathplace = picturesdeath.Count - 1; //assign position to the last position
            }

            //the position of the death sprite is rounded down to the nearest int
            currPic = picturesdeath[(int)deathplace];

            rect.y = rect.y + .5f; //increase the position of y to make it look like its fallin
        }

    }
}
