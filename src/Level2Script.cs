/*
 * A side-scrolling level drawn entirely with immediate-mode GUI textures: Start lays out the world
 * as screen-space rectangles, Update runs each frame, and OnGUI paints the result. While the hero
 * is alive, Update delegates to updateMovement, which reads the arrow keys, B and Space to walk,
 * jump, fly as a bat, attack and take damage. Once dead, Update plays the fall-and-death sequence
 * instead. The world never moves as a whole: the background, mist and enemy rectangles are all
 * shifted by the same amount whenever the hero would pass the screen centre, so they must stay in
 * step. hp, immunity and the dead flag are shared by all of these methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class Level2Script : MonoBehaviour
{
    public Texture2D Destiny;

    public Texture2D scenery;

    public Texture2D enemypic;

    public Texture2D deadpic;

    public GameObject musicPlayer;

    public GameObject deathSound;

    public GameObject transformsound;

    public bool jumping;

    /// <summary>
    /// Vertical speed in pixels per frame; GUI y grows downward, so negative values move the hero
    /// up.
    /// </summary>
    public double yvel;

    public Texture2D platform;

    /// <summary>
    /// Hit points. Start sets them to 150, and OnGUI divides by the same 150 when sizing the health
    /// bar.
    /// </summary>
    public int hp;

    public double leftbound;

    public double upperbound;

    public double lowerbound;

    public bool onground;

    /// <summary>
    /// Horizontal step in pixels per frame. It is used both for walking and for scrolling the
    /// world, and also for vertical movement in bat form.
    /// </summary>
    public double moveinc;

    /// <summary>
    /// Facing: 1 for right, -1 for left. The contact-damage and attack rules compare it with each
    /// enemy's dir.
    /// </summary>
    public int direction;

    /// <summary>
    /// The hero's rectangle in screen coordinates. It is 64×64 in bat form and 64×128 after
    /// changing back.
    /// </summary>
    public Rect charRect;

    public bool isBat;

    public bool immune;

    /// <summary>
    /// Frames of immunity left after a hit, counted down once per updateMovement call.
    /// </summary>
    public int immunetimer;

    public int maximmunetime;

    /// <summary>
    /// The full width of the health bar's foreground texture, taken once in Start and scaled by
    /// hp/150 in OnGUI.
    /// </summary>
    public float hpFGMaxWidth;

    public int enemyhp;

    public int enemymoveinc;

    public Texture2D hpBG;

    public Texture2D hpFG;

    public List<Texture2D> destinyWalkRight;

    /// <summary>
    /// A fractional frame counter. It grows by 0.1 per frame and is truncated to an index, so each
    /// walk image is held for about ten frames.
    /// </summary>
    public double dwalkright;

    public List<Texture2D> destinyWalkLeft;

    public double dwalkleft;

    public List<Texture2D> destinyDeath;

    public double ddeath;

    public List<Texture2D> backgrounds;

    /// <summary>
    /// One rectangle per background, placed side by side. The last one reaching x = 0 marks the
    /// right end of the world, and the first one at x = 0 marks the left end.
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

    /// <summary>
    /// Scratch value used only while Start fills mistRects.
    /// </summary>
    public Rect mistRect;

    /// <summary>
    /// True while a broom thrown by a maid-type enemy is rising. Only then is broomRect drawn,
    /// moved and checked for hits.
    /// </summary>
    public bool broomOn;

    public Texture2D broom;

    public Rect broomRect;

    public List<Texture2D> attackingPicsr;

    public List<Texture2D> attackingPicsl;

    /// <summary>
    /// Fractional index into the attack animation. It advances by 0.2 per frame, and the attack
    /// ends when it passes the last image.
    /// </summary>
    public double attackpicno;

    public bool attacking;

    public Level2Script()
    {
    }

    public virtual void Start()
    {
        // Initial state for a fresh run. The level is restarted by reloading the scene, so every
        // field that updateMovement changes is reset here.
        this.attacking = false;
        this.attackpicno = 0;
        this.ddeath = 0;
        this.bright = 0;
        this.bleft = 0;
        this.immune = false;
        this.broomOn = false;
        this.broomRect = new Rect(0, 0, 50, 200);
        this.immunetimer = 0;
        this.maximmunetime = 30;
        this.dead = false;
        // Read from the texture itself, so hp can be mapped onto whatever bar width the art uses.
        this.hpFGMaxWidth = this.hpFG.width;
        this.switchTime = 0.2f;
        this.yvel = 0;
        this.jumping = false;
        this.hp = 150;
        this.leftbound = 0;
        this.upperbound = 0;
        // The hero starts standing: onground is true and jumping is false, so the first Up press
        // can start a jump.
        this.lowerbound = Screen.height;
        this.onground = true;
        this.moveinc = 6;
        this.direction = 1;
        this.isBat = false;
        this.immune = false;
        // The size comes from the Destiny texture assigned in the inspector. The texture is
        // replaced with the first walk frame further down, only after this rect has been built.
        this.charRect = new Rect(Screen.width / 2, Screen.height * 3 / 5, this.Destiny.width, this.Destiny.height);
        this.enemies = new List<Enemy>();
        this.rects = new List<Boundary>();
        // Backgrounds are appended to the inspector-supplied list and tiled one screen width
        // apart. For example, three backgrounds on an 800-wide screen sit at x = 0, 800 and 1600.
        for (int i = 0; i < this.backgrounds.Count; i++)
        {
            Rect r = new Rect(Screen.width * i, 0, Screen.width, Screen.height);
            this.backgroundrects.Add(r);
        }
        // Enemies are placed at fixed world x positions measured from the unscrolled start. Every
        // one stands on the same ground line as the hero, and enemypic is used only for its size.
        // Some pairs share an x position.
        Rect enemyrect = new Rect(1200, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        Enemy newenemy = new Enemy(enemyrect, 4, 500, this.mWalkRight, this.mWalkLeft, this.mDeath, true);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(2400, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 10, 1000, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(3500, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 1, 500, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(4800, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 1, 500, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(5400, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 1, 500, this.mWalkRight, this.mWalkLeft, this.mDeath, true);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(6400, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 5, 1280, this.mWalkRight, this.mWalkLeft, this.mDeath, true);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(6400, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 2, 1280, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(7680, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 4, 700, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(7680, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 2, 700, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(8960, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 6, 700, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(8960, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 4, 700, this.mWalkRight, this.mWalkLeft, this.mDeath, true);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(10880, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 4, 700, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(10240, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 5, 700, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(11520, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 1, 700, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(11620, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 2, 600, this.enWalkRight, this.enWalkLeft, this.enDeath, false);
        this.enemies.Add(newenemy);
        enemyrect = new Rect(11920, Screen.height * 3 / 5, this.enemypic.width, this.enemypic.height);
        newenemy = new Enemy(enemyrect, 4, 700, this.mWalkRight, this.mWalkLeft, this.mDeath, true);
        this.enemies.Add(newenemy);
        this.Destiny = this.destinyWalkRight[0];
        // Mist bands hang from the top of the screen, 1280 wide, at fixed world positions. Their
        // heights differ by ±100 around two fifths of the screen. In bat form, touching a band
        // costs health.
        this.mistRect = new Rect(1280, 0, 1280, (Screen.height * 2 / 5) + 100);
        this.mistRects.Add(this.mistRect);
        this.mistRect = new Rect(3840, 0, 1280, (Screen.height * 2 / 5) + 100);
        this.mistRects.Add(this.mistRect);
        this.mistRect = new Rect(6400, 0, 1280, Screen.height * 2 / 5);
        this.mistRects.Add(this.mistRect);
        this.mistRect = new Rect(7680, 0, 1280, (Screen.height * 2 / 5) + 100);
        this.mistRects.Add(this.mistRect);
        this.mistRect = new Rect(10240, 0, 1280, (Screen.height * 2 / 5) + 100);
        this.mistRects.Add(this.mistRect);
        this.mistRect = new Rect(11520, 0, 1280, (Screen.height * 2 / 5) - 100);
        this.mistRects.Add(this.mistRect);
        // The music is restarted in Update whenever it stops, so it keeps looping until death.
        this.musicPlayer.audio.Play();
    }

    /// <summary>
    /// Paint order sets the layering: backgrounds, then broom, enemies and hero, then mist over
    /// everything. The health bar and the death dialog are drawn last so they stay on top.
    /// </summary>
    public virtual void OnGUI()
    {
        for (int i = 0; i < this.backgrounds.Count; i++)
            GUI.DrawTexture(this.backgroundrects[i], this.backgrounds[i]);
        if (this.broomOn)
            GUI.DrawTexture(this.broomRect, this.broom);
        for (int i = 0; i < this.enemies.Count; i++)
            GUI.DrawTexture(this.enemies[i].rect, this.enemies[i].currPic);
        GUI.DrawTexture(this.charRect, this.Destiny);
        for (int i = 0; i < this.mistRects.Count; i++)
            GUI.DrawTexture(this.mistRects[i], this.mist);
        // Maps hp onto bar width. For example, 100 hp with a 300-pixel bar gives 100 × 300 / 150 =
        // 200 pixels.
        float hpval = this.hp * this.hpFGMaxWidth / 150;
        int lpad = 20;
        // The outer group puts the bar 20 pixels from the top-right corner. The inner group is
        // only hpval wide, so it clips the full-size foreground texture down to the current
        // health.
        GUI.BeginGroup(new Rect(Screen.width - this.hpBG.width - lpad, lpad, this.hpBG.width, this.hpBG.height));
        GUI.DrawTexture(new Rect(0, 0, this.hpBG.width, this.hpBG.height), this.hpBG);
        GUI.BeginGroup(new Rect(0, 0, hpval, this.hpFG.height));
        GUI.DrawTexture(new Rect(0, 0, this.hpFG.width, this.hpFG.height), this.hpFG);
        GUI.EndGroup();
        GUI.EndGroup();
        if (this.dead)
        {
            int width = 200;
            int height = 160;
            float x = (float)(Screen.width * 0.5);
            float y = (float)(Screen.height * 0.5);
            int halfwidth = (int)(width * 0.5);
            int halfheight = (int)(height * 0.5);
            // A 200×160 box centred on the screen, with a 150×100 button centred inside it.
            // Pressing the button reloads the "Level 2" scene, which runs Start again.
            GUI.BeginGroup(new Rect(x - halfwidth, y - halfheight, width, height));
            GUI.Box(new Rect(0, 0, width, height), "You died!");
            int buttonwidth = 150;
            int buttonheight = 100;
            if (GUI.Button(new Rect((float)(halfwidth - (buttonwidth * 0.5)), (float)(halfheight - (buttonheight * 0.5)), buttonwidth, buttonheight), "Try Again?"))
                Application.LoadLevel(
                    "Level 2");
            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Each hit costs 10 hp and then grants maximmunetime frames (30 by default) during which
    /// further hits are ignored. From 150 hp, the fifteenth hit sets dead. Callers may therefore
    /// call this every frame of an overlap without draining health at once.
    /// </summary>
    public virtual void takeDamage()
    {
        if (!this.immune)
        {
            this.immune = true;
            this.immunetimer = this.maximmunetime;
            this.hp -= 10;
            if (this.hp <= 0)
                this.dead = true;
        }
    }

    /// <summary>
    /// Pressing B toggles between the walking hero and the bat. The transform sound is started only
    /// if it isn't already playing, so fast toggling doesn't restart it.
    /// </summary>
    public virtual void becomeBat()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            if (! this.transformsound.audio.isPlaying)
                this.transformsound.audio.Play();
            if (this.isBat)
            {
                // Changing back to the hero starts a fall: jumping and not onground, so gravity
                // pulls the 64×128 rect down to the ground line, and Up can't trigger a jump
                // mid-air.
                this.jumping = true;
                this.onground = false;
                this.isBat = false;
                // Centres the 64-wide rect on the bat horizontally and keeps its bottom edge, so
                // the hero's feet appear where the bat was.
                this.charRect = new Rect(this.charRect.x - ((64 - this.charRect.width) / 2)
                    , this.charRect.y - (128 - this.charRect.height)
                    , 64, 128);
                if (this.direction == 1)
                    this.Destiny = this.destinyWalkRight[(int)this.dwalkright];
                else
                    this.Destiny = this.destinyWalkLeft[(int)this.dwalkleft];
            }
            else
            {
                // Becoming a bat cancels any attack and zeroes yvel, so an ongoing jump or fall
                // stops at once. The 64×64 rect is centred on the old rect.
                this.attacking = false;
                this.isBat = true;
                this.yvel = 0;
                this.onground = false;
                this.charRect = new Rect(this.charRect.x + (this.charRect.width - 64) / 2
                    , this.charRect.y + (this.charRect.height - 64) / 2
                    , 64, 64);
            }
        }
    }

    /// <summary>
    /// Runs once per live frame from Update: the B toggle, the immunity countdown, on-foot or
    /// flying movement and scrolling, enemy updates and contact damage, the broom, vertical motion
    /// and ground landing, and finally the attack. The bat check comes first, so the rest of the
    /// frame already uses the new form.
    /// </summary>
    public virtual void updateMovement()
    {
        this.becomeBat();
        if (this.immune)
        {
            this.immunetimer--;
            if (this.immunetimer == 0)
                this.immune = false;
        }
        if (! this.isBat)
        {
            // Gravity of 1 pixel per frame per frame. A jump starts at -22, so the hero rises 22 +
            // 21 + … + 1 = 253 pixels over 22 frames and then falls back the same way.
            if (! this.onground)
                this.yvel += 1;
            // Jumping stays true until the hero lands at the ground line, which blocks double
            // jumps.
            if (! this.jumping && Input.GetKeyDown(KeyCode.UpArrow))
            {
                this.jumping = true;
                this.yvel = -22;
                this.onground = false;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (! this.attacking)
                {
                    this.dwalkright += 0.1f;
                    // Wraps the walk cycle back to the first image once the counter passes the
                    // last index.
                    if (! (this.dwalkright <= this.destinyWalkRight.Count - 1))
                        this.dwalkright = 0;
                    this.Destiny = this.destinyWalkRight[(int)this.dwalkright];
                }
                // The hero moves on screen when the world can't scroll any further right (the last
                // background has reached x = 0) or while still left of centre. Otherwise the hero
                // stays at the centre and the world scrolls.
                if (this.backgroundrects[this.backgroundrects.Count - 1].x <= 0 ||
                     ! (this.charRect.x >= (Screen.width / 2))
                )
                {
                    this.charRect.x = (float)(this.charRect.x + this.moveinc);
                    // A negative x on the last background means the world scrolled past its end.
                    // It is clamped to 0, and the overshoot is added to charRect.x.
                    if (! (this.backgroundrects[this.backgroundrects.Count - 1].x >= 0))
                    {
                        this.charRect.x = this.charRect.x +
                                          this.backgroundrects[this.backgroundrects.Count - 1].x;
                        Rect last = this.backgroundrects[this.backgroundrects.Count - 1];
                        last.x = 0;
                        this.backgroundrects[this.backgroundrects.Count - 1] = last;
                    }
                    // Walking off the right edge of the screen ends the level by loading the
                    // "PreTrain1" scene.
                    if (! (this.charRect.right <= Screen.width))
                    {
                        this.charRect.x = Screen.width - this.charRect.width;
                        Application.LoadLevel("PreTrain1");
                    }
                }
                else
                {
                    // Scrolling right shifts every background, mist band and enemy left by the
                    // same moveinc so their relative positions stay fixed.
                    for (int i = 0; i < this.backgroundrects.Count; i++)
                    {
                        Rect r = this.backgroundrects[i];
                        r.x = (float)(r.x - this.moveinc);
                        this.backgroundrects[i] = r;
                    }
                    for (int i = 0; i < this.mistRects.Count; i++)
                    {
                        Rect r = this.mistRects[i];
                        r.x = (float)(r.x - this.moveinc);
                        this.mistRects[i] = r;
                    }
                    // Scrolling overshoot: if the last background lands at -2, it is reset to 0
                    // and the hero is pushed 2 pixels right to make up the difference.
                    if (! (this.backgroundrects[this.backgroundrects.Count - 1].x >= 0))
                    {
                        this.charRect.x = this.charRect.x +
                                          this.backgroundrects[this.backgroundrects.Count - 1].x * -1;
                        Rect last = this.backgroundrects[this.backgroundrects.Count - 1];
                        last.x = 0;
                        this.backgroundrects[this.backgroundrects.Count - 1] = last;
                    }
                    for (int i = 0; i < this.enemies.Count; i++)
                    {
                        // Each enemy is read out, changed and written back to the list slot.
                        Enemy e = this.enemies[i];
                        e.rect.x = (float)(e.rect.x - this.moveinc);
                        this.enemies[i] = e;
                    }
                }
                this.direction = 1;
            }
            else if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (! this.attacking)
                {
                    this.dwalkleft += 0.1f;
                    if (! (this.dwalkleft <= this.destinyWalkLeft.Count - 1))
                        this.dwalkleft = 0;
                    this.Destiny = this.destinyWalkLeft[(int)this.dwalkleft];
                }
                // The mirror of the right-hand rule. The hero moves on screen at the left end of
                // the world (first background at x = 0) or while right of centre, and is clamped
                // at the screen's left edge.
                if (this.backgroundrects[0].x == 0 || ! (this.charRect.x <= (Screen.width / 2)))
                {
                    this.charRect.x = (float)(this.charRect.x - this.moveinc);
                    if (! (this.charRect.x >= 0))
                        this.charRect.x = 0;
                }
                else
                {
                    // Scrolling left moves every background, mist band and enemy right by moveinc.
                    for (int i = 0; i < this.backgroundrects.Count; i++)
                    {
                        Rect r = this.backgroundrects[i];
                        r.x = (float)(r.x + this.moveinc);
                        this.backgroundrects[i] = r;
                    }
                    for (int i = 0; i < this.mistRects.Count; i++)
                    {
                        Rect r = this.mistRects[i];
                        r.x = (float)(r.x + this.moveinc);
                        this.mistRects[i] = r;
                    }
                    for (int i = 0; i < this.enemies.Count; i++)
                    {
                        Enemy e = this.enemies[i];
                        e.rect.x = (float)(e.rect.x + this.moveinc);
                        this.enemies[i] = e;
                    }
                }
                this.direction = -1;
            }
        }
        else
        {
            //flying
            if (Input.GetKey(KeyCode.UpArrow))
            {
                // Flying up is clamped at the top of the screen.
                this.charRect.y = (float)(this.charRect.y - this.moveinc);
                if (! (this.charRect.y >= 0))
                    this.charRect.y = 0;
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                this.charRect.y = (float)(this.charRect.y + this.moveinc);
                // Flying down is clamped 64 pixels below the on-foot ground line. For a 64-tall
                // bat, that puts its bottom where a 128-tall standing hero's feet would be.
                if (! (this.charRect.y < (Screen.height * 3 / 5 + 64)))
                    this.charRect.y = Screen.height * 3 / 5 + 64;
            }
            // Horizontal movement in bat form follows the same scroll rules as on foot. The only
            // addition is that a rising broom scrolls along with the world.
            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (this.backgroundrects[this.backgroundrects.Count - 1].x <= 0 ||
                     ! (this.charRect.x >= (Screen.width / 2))
                )
                {
                    this.charRect.x = (float)(this.charRect.x + this.moveinc);
                    if (! (this.backgroundrects[this.backgroundrects.Count - 1].x >= 0))
                    {
                        this.charRect.x = this.charRect.x +
                                          this.backgroundrects[this.backgroundrects.Count - 1].x;
                        Rect last = this.backgroundrects[this.backgroundrects.Count - 1];
                        last.x = 0;
                        this.backgroundrects[this.backgroundrects.Count - 1] = last;
                    }
                    if (! (this.charRect.right <= Screen.width))
                    {
                        this.charRect.x = Screen.width - this.charRect.width;
                        Application.LoadLevel("PreTrain1");
                    }
                }
                else
                {
                    for (int i = 0; i < this.backgroundrects.Count; i++)
                    {
                        Rect r = this.backgroundrects[i];
                        r.x = (float)(r.x - this.moveinc);
                        this.backgroundrects[i] = r;
                    }
                    for (int i = 0; i < this.mistRects.Count; i++)
                    {
                        Rect r = this.mistRects[i];
                        r.x = (float)(r.x - this.moveinc);
                        this.mistRects[i] = r;
                    }
                    if (! (this.backgroundrects[this.backgroundrects.Count - 1].x >= 0))
                    {
                        this.charRect.x = this.charRect.x +
                                          this.backgroundrects[this.backgroundrects.Count - 1].x * -1;
                        Rect last = this.backgroundrects[this.backgroundrects.Count - 1];
                        last.x = 0;
                        this.backgroundrects[this.backgroundrects.Count - 1] = last;
                    }
                    for (int i = 0; i < this.enemies.Count; i++)
                    {
                        Enemy e = this.enemies[i];
                        e.rect.x = (float)(e.rect.x - this.moveinc);
                        this.enemies[i] = e;
                    }
                    if (this.broomOn)
                        broomRect.x = (float)(broomRect.x - moveinc);

                }
                this.direction = 1;
            }
            else if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (this.backgroundrects[0].x == 0 || ! (this.charRect.x <= (Screen.width / 2)))
                {
                    this.charRect.x = (float)(this.charRect.x - this.moveinc);
                    if (! (this.charRect.x >= 0))
                        this.charRect.x = 0;
                }
                else
                {
                    for (int i = 0; i < this.backgroundrects.Count; i++)
                    {
                        Rect r = this.backgroundrects[i];
                        r.x = (float)(r.x + this.moveinc);
                        this.backgroundrects[i] = r;
                    }
                    for (int i = 0; i < this.mistRects.Count; i++)
                    {
                        Rect r = this.mistRects[i];
                        r.x = (float)(r.x + this.moveinc);
                        this.mistRects[i] = r;
                    }
                    for (int i = 0; i < this.enemies.Count; i++)
                    {
                        Enemy e = this.enemies[i];
                        e.rect.x = (float)(e.rect.x + this.moveinc);
                        this.enemies[i] = e;
                    }
                    if (this.broomOn)
                        broomRect.x = (float)(broomRect.x + moveinc);
                }
                this.direction = -1;
            }
            
            // The bat animates every frame, even when hovering, using the last facing direction.
            // These counters wrap once they reach the list size.
            if (this.direction == 1)
            {
                this.bright += 0.1f;
                if (! (this.bright < this.batRight.Count))
                    this.bright = 0;
                this.Destiny = this.batRight[(int)this.bright];
            }
            else
            {
                this.bleft += 0.1f;
                if (! (this.bleft < this.batLeft.Count))
                    this.bleft = 0;
                this.Destiny = this.batLeft[(int)this.bleft];
            }
            // In bat form, touching any mist band hurts. The loop stops at the first overlap, so
            // there is at most one takeDamage call per frame.
            for (int i = 0; i < this.mistRects.Count; i++)
            {
                if (this.charRect.Overlaps(this.mistRects[i]))
                {
                    this.takeDamage();
                    break;
                }
            }
        }
        // Every enemy is updated each frame, whether or not it overlaps the hero.
        for (int i = 0; i < this.enemies.Count; i++)
        {
            Enemy e = this.enemies[i];
            e.update();
            this.enemies[i] = e;
            // Contact damage from non-maid enemies. The hero is hurt when facing the enemy, or
            // when the enemy walks into the hero's back. Touching an enemy from behind while both
            // face the same way costs nothing; that is also the position from which an attack
            // kills.
            if (this.charRect.Overlaps(this.enemies[i].rect) && ! this.enemies[i].dead && !this.enemies[i].isMaid)
            {
                if (this.enemies[i].dir == 1 && this.direction == 1 && ! (this.charRect.x <= this.enemies[i].rect.x))
                    this.takeDamage();
                
                else
                    if (this.enemies[i].dir == -1 && this.direction == -1 && ! (this.charRect.x >= this.enemies[i].rect.x))
                        this.takeDamage();
                
                    else
                        if (this.enemies[i].dir != this.direction)
                            this.takeDamage();
            }
            else if (this.isBat && this.enemies[i].isMaid && !this.enemies[i].dead)
            {
                if (this.charRect.Overlaps(this.enemies[i].rect))
                    this.takeDamage();
                else if (!(charRect.x < this.enemies[i].rect.x) && !(charRect.x > this.enemies[i].rect.right) && !broomOn)
                {
                    this.broomOn = true;
                    this.broomRect.x = this.charRect.x;
                    this.broomRect.y = this.enemies[i].rect.y;
                }
            }
        }
        // The broom rises 20 pixels per frame. It vanishes once it leaves the top of the screen,
        // drifts more than 300 pixels sideways from the hero, or the hero is no longer a bat.
        if (this.broomOn)
        {
            this.broomRect.y = broomRect.y - 20;
            if (!(this.broomRect.bottom > 0))
                this.broomOn = false;
            if ((this.broomRect.x - this.charRect.x > 300) ||
                (this.charRect.x - this.broomRect.x > 300) || !this.isBat)
                this.broomOn = false;
        }
        // A broom that reaches the hero deals one hit and is removed.
        if (this.broomOn && this.charRect.Overlaps(this.broomRect))
        {
            this.takeDamage();
            this.broomOn = false;
        }


        // Vertical velocity applies in every form. Flying sets yvel to 0 and never adds gravity,
        // so the hero stays level while airborne. The ground line is at three fifths of the screen
        // height; landing on foot clamps to it and resets the jump.
        this.charRect.y = (float)(this.charRect.y + this.yvel);
        // Only the walking hero lands at the ground line, three fifths of the screen height down.
        // Landing clears the jump and stops vertical motion.
        if (! this.isBat && ! (this.charRect.y < (Screen.height * 3 / 5)))
        {
            this.onground = true;
            this.jumping = false;
            this.yvel = 0;
            this.charRect.y = Screen.height * 3 / 5;
        }
        // An attack can start only on foot and only when no attack is running. It restarts the
        // animation from its first image.
        if (Input.GetKeyDown(KeyCode.Space) && ! this.isBat && !this.attacking)
        {
            this.attacking = true;
            this.attackpicno = 0;
        }
        if (this.attacking)//attacking
        {
            this.attackpicno += 0.2f;
            // When the counter passes the last image, it is held there and the attack ends after
            // that frame. For example, five images give about 25 frames of attack.
            if (! (this.attackpicno < this.attackingPicsr.Count))
            {
                this.attackpicno = this.attackingPicsr.Count - 1;
                this.attacking = false;
            }
            if (this.direction == 1)
                this.Destiny = this.attackingPicsr[(int)this.attackpicno];
            else
                this.Destiny = this.attackingPicsl[(int)this.attackpicno];
            // Each attack frame can kill at most one enemy. The enemy must overlap the hero, be
            // alive, and face the same way as the hero. The hero's front edge must also still be
            // short of the enemy's midpoint, so only strikes from behind count.
            for (int i = 0; i < this.enemies.Count; i++)
            {
                if (this.charRect.Overlaps(this.enemies[i].rect) && ! this.enemies[i].dead &&
                     this.enemies[i].dir == this.direction)
                    if (this.direction == 1 &&
                         ! (this.charRect.right >= this.enemies[i].rect.x + this.enemies[i].rect.width / 2))
                    {
                        this.enemies[i].killed();
                        break;
                    }
                    else
                        if (this.direction == -1 &&
                             ! (this.charRect.x <= this.enemies[i].rect.x + this.enemies[i].rect.width / 2))
                        {
                            this.enemies[i].killed();
                            break;
                        }
            }
        }
    }

    /// <summary>
    /// The per-frame driver. A live hero gets music upkeep and movement. A dead hero gets the death
    /// sequence, and input is no longer read.
    /// </summary>
    public virtual void Update()
    {
        if (! this.dead)
        {
            // Restarts the music whenever it ends, which makes it loop for as long as the hero
            // lives.
            if (! this.musicPlayer.audio.isPlaying)
                this.musicPlayer.audio.Play();
            this.updateMovement();
        }
        else
        {
            // The music is playing only on the first dead frame, so the death sound is triggered
            // once.
            if (this.musicPlayer.audio.isPlaying)
            {
                this.musicPlayer.audio.Stop();
                this.deathSound.audio.Play();
            }
            // The death animation advances by 0.1 per frame and stops on its last image. During
            // this time the hero sinks half a pixel per frame.
            if (! (this.ddeath >= (this.destinyDeath.Count - 1)))
            {
                this.ddeath += 0.1f;
                this.Destiny = this.destinyDeath[(int)this.ddeath];
                this.charRect.y = this.charRect.y + 0.5f;
            }
            // Dying as a bat forces the standing 64×128 form. Here the new rect is centred on the
            // bat vertically, and the hero is then left to fall.
            if (this.isBat)
            {
                this.jumping = true;
                this.onground = false;
                this.isBat = false;
                this.charRect = new Rect(this.charRect.x - ((64 - this.charRect.width) / 2)
                    , this.charRect.y - ((128 - this.charRect.height) / 2)
                    , 64, 128);
            }
            // Gravity keeps pulling a hero who died mid-air until it reaches the ground line, and
            // yvel carries over from the moment of death.
            if (! this.onground)
            {
                this.yvel += 1;
                this.charRect.y = (float)(this.charRect.y + this.yvel);
                if (! (this.charRect.y <= (Screen.height * 3 / 5)))
                {
                    this.onground = true;
                    this.charRect.y = Screen.height * 3 / 5;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
