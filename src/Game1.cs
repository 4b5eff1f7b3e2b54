/*
 * Runs the whole game as one XNA Game subclass, with every screen driven by a state machine on
 * gameState.gameSection. Update and Draw each test the section with a chain of separate if blocks,
 * so a block that switches the section lets later blocks in the same pass act on the new value.
 * Initialize fills fixed pools of bricks, balls, bullets, lightning, debris and sound instances,
 * and play reuses pool slots by flipping their alive or active flags instead of allocating new
 * objects. A level is set up by a load method that calls resetObjects and then fills the shared
 * brickChoice and powChoice tables, which spawn code samples with a random index from 0 to 99.
 * Input goes through updateInput, which moves the previous pad state into oldGP, so press
 * detection compares the two and every extra call in a frame uses up a press edge.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
 
namespace BlockVengeanceAlpha
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        //default to 1st option on menu
        int selectedOption = 1;      
        /// <summary>
        /// Count of menu rows. updateMainMenu wraps selectedOption within 1..numOptions, and
        /// drawOptionBlocks sizes its frame from it. Pressing Start on the title sets it to 5, and
        /// drawPaused sets it to 3 on every frame it draws the pause box.
        /// </summary>
        int numOptions = 1;
        /// <summary>
        /// How many entries of weatherBit updateWeather moves and drawWeather draws. The array
        /// holds 100, so this must never go above 100; level 4 raises it from 50 to 100.
        /// </summary>
        int numWeatherBits = 50;
        bool fakePlayer = true;
        Vector2 fakeVelocity = new Vector2(2, 0);      

        #region Variables

        /// <summary>
        /// Settings of the level being played: scroll type, textures, spawn counts, goals, and shot
        /// and dive rates. Each load method rewrites them, and the update and draw code reads them
        /// throughout.
        /// </summary>
        Level level;
        /// <summary>
        /// Holds the current screen section, game mode, level, stage, a per-section frame countdown
        /// and the background scroll offset; nearly every Update and Draw branch keys off it.
        /// </summary>
        GameState gameState;
        /// <summary>
        /// paused stops the mode update while the pause box is shown. updateCheckLevelEnd raises
        /// retreating once the goal is met; it stops spawning and makes updateBricks send every
        /// brick upward until none remain, and that completes the level.
        /// </summary>
        bool paused, retreating;
 
        /// <summary>
        /// bricks is the pool of 200 full-size 64x32 bricks. Play uses them, and so do the title
        /// marquee and the pre-level legend. miniBricks holds 400 8x8 blocks that make up the
        /// static title map.
        /// </summary>
        Brick[] bricks, miniBricks;
        /// <summary>
        /// Pool of 300 falling fragments, written eight at a time by updateShrapnel.
        /// </summary>
        Debris[] debris;
        /// <summary>
        /// Next debris slot to write. It goes up by 8 for each broken brick and returns to 0 once
        /// past 280, so it stays a multiple of 8. The last batch starts at 280 and ends at slot
        /// 287, inside the 300-slot pool.
        /// </summary>
        int dCounter;
 
        /// <summary>
        /// Pool of 30 balls. A ball is in play only while active, and spawning takes the first
        /// inactive slot, so a full pool just stops new balls.
        /// </summary>
        Ball[] balls;
        /// <summary>
        /// Pool of 200 enemy shots; brick shooting and fire bricks take the first slot whose alive
        /// flag is false.
        /// </summary>
        BadBullet[] eBullets;
 
        Texture2D brickMask, brickMaskmini;
        /// <summary>
        /// Armour overlays indexed by a blue brick's remaining health. Only slots 2 to 5 are
        /// loaded, and drawBricks draws one only when health is above 1.
        /// </summary>
        Texture2D[] blueBlock;
        Texture2D fireBlock, strongBlock, divingBlock, fire3Block;
        Texture2D lightBlock, shakerBlock;
        Texture2D bodLogo, eyes;
        Texture2D batLec, batlec2, also;
        Texture2D[] shield;
        /// <summary>
        /// flCounter cycles 0..59 on the title, and the prompt shows for the first 30 frames of
        /// each cycle. faCounter cycles 0..9 to swap the two bullet frames every five frames.
        /// goCount is the width of each closing curtain while dying.
        /// </summary>
        int flCounter, faCounter, goCount;
        Texture2D weatherPart, vDivide;
        Texture2D storm1, storm2, titBack;
 
        /// <summary>
        /// Capsule images indexed by power-up type, filled for types 1 to 6, the only values
        /// setPower writes into powChoice.
        /// </summary>
        Texture2D[] powTex;
        /// <summary>
        /// Pool of 30 bolts spawned when lightning bricks break; lightCount is the ring index of
        /// the most recently used slot.
        /// </summary>
        Lightning[] lightning;
        PowerUp powerUp;
        int lightCount;
 
        Random random;
 
        /// <summary>
        /// Spawn accumulator for the scrolling level types. Sideways levels subtract the block
        /// speed each frame and spawn when it reaches 0; downward levels add it and spawn when it
        /// goes above 0. resetObjects clears it for each level.
        /// </summary>
        float release;
        /// <summary>
        /// Fractional accumulator for downward levels; each time it passes 1, updateBricks moves
        /// every brick that is not diving down one whole pixel.
        /// </summary>
        float downCount;
        /// <summary>
        /// Positions of the rain sprites; only the first numWeatherBits are used.
        /// </summary>
        Vector2[] weatherBit;
 
        /// <summary>
        /// Five rows of a 0/1 brick map, shared by the title map and the marquee.
        /// </summary>
        string[] sbv;
 
        /// <summary>
        /// thePlayer is the bat on playerPad in every mode; otherPlayer is the second bat and moves
        /// only in versus.
        /// </summary>
        Bat thePlayer, otherPlayer;
        Boss theBoss;
        /// <summary>
        /// Four spare bricks used only to feed updateShrapnel when the boss dies. Each is placed on
        /// one 64x32 quarter of the 128x64 boss, so the debris covers its whole body.
        /// </summary>
        Brick[] bossDie;
 
        /// <summary>
        /// playerPad is the controller that pressed Start on the title; otherPad is the pad that
        /// pressed A on the versus pre-level screen.
        /// </summary>
        PlayerIndex playerPad, otherPad;
        /// <summary>
        /// Current and previous frame states for each pad. A press counts only when now is pressed
        /// and old is released; updateInput and updateInput2 do the shift.
        /// </summary>
        GamePadState nowGP, oldGP, nowOP, oldOP;
 
        SpriteFont font, titleFont;
        /// <summary>
        /// Pre-level hints indexed [level, stage], both starting at 1; initTips fills them.
        /// </summary>
        String[,] tips;
 
        Song gameMusic, titleMusic;
 
        /// <summary>
        /// Marquee state. m_count counts scrolled pixels toward the next 64-pixel column, m_place
        /// is the map column to spawn next, and m_brick is the next bricks slot to reuse, wrapping
        /// after 199.
        /// </summary>
        int m_count, m_place, m_brick;
        /// <summary>
        /// Animation frame 0..2 for the shield strip, advanced once per drawShield call.
        /// </summary>
        int shieldCount;
        /// <summary>
        /// Live brick count, recomputed each frame by updateCountLiveBricks; it drives row
        /// refilling and the end of a retreat.
        /// </summary>
        int activeBricks;
        /// <summary>
        /// Frames until the next ball is released for each bat; power-ups make them count down
        /// faster.
        /// </summary>
        int newBallCount, newBallCount2;
        /// <summary>
        /// Number of active balls this frame. Each mode update sets it to 0 before
        /// updateCountBalls, and it then serves as the score multiplier for broken bricks.
        /// </summary>
        int ballCount;
 
        /// <summary>
        /// Weighted 100-slot tables. Spawn code reads brickChoice[random.Next(100)] and
        /// updatePowerUp reads powChoice[P], so the share of slots holding a type is that type's
        /// chance. For example, posBricks(2, 0, 9) gives type 2 ten slots, a 10% chance on each
        /// draw.
        /// </summary>
        int[] brickChoice, powChoice;

        SoundEffect[] sfxEffect;
        /// <summary>
        /// Sound pool: for each effect loaded at indices 0 to 4, ten instances are created. playSfx
        /// rotates through them using that effect's sfxCounter entry, so up to ten copies of one
        /// sound can overlap.
        /// </summary>
        SoundEffectInstance[,] sfxInstance;
        int[] sfxCounter;

        #endregion

        /// <summary>
        /// Creating the GraphicsDeviceManager in the constructor registers it with the game before
        /// Initialize runs. Asset names are then resolved under the Content folder.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Let the Game know about the Guide
            Components.Add(new GamerServicesComponent(this));

            // Every hard-coded coordinate in this class assumes a 1280x720 back buffer. The play
            // area spans x 128 to 1152, from y 104 down to the bat line at 648.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();
 
            // Level, GameState and Random are created once and changed for the rest of the run;
            // the load methods overwrite level fields rather than replacing the object.
            level = new Level();
            gameState = new GameState();
            random = new Random();

            // initialize BOSS related stuff
            theBoss = new Boss();
            // The boss mask and eyes are the same on every boss stage, so they load once here;
            // each boss stage loads only the body sprite.
            theBoss.eyes = Content.Load<Texture2D>("GFX//BOSS//bossEyes");
            theBoss.mask = Content.Load<Texture2D>("GFX//BOSS//bossMask");
 
            // All pools are allocated and filled up front, so play never allocates. The 200 size
            // matches the random.Next(200) slot picks in updateBricks.
            bricks = new Brick[200];

            //initialize 200 major bricks
            for (int a = 0; a < 200; a++)
            {
                bricks[a] = new Brick();
            }

            // create the new 4 bricks for the dying boss.
            bossDie = new Brick[4];
            // Quarter bricks for the boss death burst, fixed to the standard type so
            // updateShrapnel has a type for the debris it creates.
            for (int a = 0; a < 4; a++)
            {
                bossDie[a] = new Brick();
                bossDie[a].bType = Brick.B_STANDARD;
            }

            // set default backdrop when no level is loaded, used for title screen and game over screen
            titBack = Content.Load<Texture2D>("GFX//TITLE//menBack");
            
            // updateTitleBlocks places the title map's blocks into this pool in order, one for
            // each '1' in the map.
            miniBricks = new Brick[400];

            //initialize 400 minor bricks
            for (int a = 0; a < 400; a++)
            {
                miniBricks[a] = new Brick();
            }

            // load other brick textures that clear brick mask does not
            blueBlock = new Texture2D[6];
            // Loaded by blue brick health value. Slots 0 and 1 stay null because a brick at 1
            // health or less draws without an overlay.
            blueBlock[2] = Content.Load<Texture2D>("GFX//BRICKS//blue2");
            blueBlock[3] = Content.Load<Texture2D>("GFX//BRICKS//blue3");
            blueBlock[4] = Content.Load<Texture2D>("GFX//BRICKS//blue4");
            blueBlock[5] = Content.Load<Texture2D>("GFX//BRICKS//blue5");
 
            vDivide = Content.Load<Texture2D>("GFX//BORDER//vDiv");

            also = Content.Load<Texture2D>("GFX//TITLE//also");
 
            // Every ball loads the same asset name. The content manager caches assets by name, so
            // all 30 share one texture.
            balls = new Ball[30];

            //initialize 30 balls
            for (int a = 0; a < 30; a++)
            {
                balls[a] = new Ball();
                balls[a].sprite = Content.Load<Texture2D>("GFX//SPRITES//18_ball");
            }

            eBullets = new BadBullet[200];

            //initialize 200 enemy bullets
            for (int a = 0; a < 200; a++)
            {
                eBullets[a] = new BadBullet();
                // Two bullet frames, which drawBullets alternates using faCounter.
                eBullets[a].sprite = Content.Load<Texture2D>("GFX//SPRITES//eFire1");
                eBullets[a].oSprite = Content.Load<Texture2D>("GFX//SPRITES//eFire2");
            }

            lightning = new Lightning[30];

            //initialize 30 lightning bolts
            for (int a = 0; a < 30; a++)
            {
                lightning[a] = new Lightning();
            }
 
            // A 300-entry pool covers every index updateShrapnel can write, which is at most 287.
            debris = new Debris[300];

            //initialize 300 pieces of debris
            for (int a = 0; a < 300; a++)
            {
                debris[a] = new Debris();
            }
 
            // Both tables are indexed by random.Next(100), so they must hold exactly 100 entries;
            // resetObjects and the load methods fill them for each level.
            brickChoice = new int[100];
            powChoice = new int[100];
 
            // Both bats exist in every mode, but otherPlayer only moves and collides in versus.
            thePlayer = new Bat();
            otherPlayer = new Bat();
            thePlayer.sprite = Content.Load<Texture2D>("GFX//SPRITES//batNormal");
            otherPlayer.sprite = Content.Load<Texture2D>("GFX//SPRITES//batNormal2");
            batLec = Content.Load<Texture2D>("GFX//SPRITES//batLec1");
            batlec2 = Content.Load<Texture2D>("GFX//SPRITES//batLec2");
            brickMaskmini = Content.Load<Texture2D>("GFX//STDBRICK//brickmaskmini");
            brickMask = Content.Load<Texture2D>("GFX//STDBRICK//brickmask4");
            fireBlock = Content.Load<Texture2D>("GFX//BRICKS//fireBrick");
            fire3Block = Content.Load<Texture2D>("GFX//BRICKS//3fireBrick");
            strongBlock = Content.Load<Texture2D>("GFX//BRICKS//strongBrick");
            divingBlock = Content.Load<Texture2D>("GFX//BRICKS//diverBrick");
            lightBlock = Content.Load<Texture2D>("GFX//BRICKS//lightningBrick");
            shakerBlock = Content.Load<Texture2D>("GFX//BRICKS//shakerBrick");
            storm1 = Content.Load<Texture2D>("GFX//SPRITES//storm1");
            storm2 = Content.Load<Texture2D>("GFX//SPRITES//storm2");
            eyes = Content.Load<Texture2D>("GFX//STDBRICK//eyes1");

            //holds the random tips for levels
            tips = new string[11, 4];

            font = Content.Load<SpriteFont>("FONT//Font1");
            titleFont = Content.Load<SpriteFont>("FONT//titleFont");
 
            // A single capsule is reused for every drop; updatePowerUp moves it back to the top
            // and picks its type each time it respawns.
            powerUp = new PowerUp();
            powerUp.position = new Vector2(0, 0);
            powerUp.velocity = new Vector2(0, 5);
            powerUp.sprite = Content.Load<Texture2D>("GFX//SPRITES//powHealth");
 
            // Ten slots, with types 1 to 6 filled; drawPowerUp indexes this by powerUp.type.
            powTex = new Texture2D[10];
            powTex[2] = Content.Load<Texture2D>("GFX//SPRITES//pow3way");
            powTex[1] = Content.Load<Texture2D>("GFX//SPRITES//powHealth");
            powTex[3] = Content.Load<Texture2D>("GFX//SPRITES//powMagnet");
            powTex[4] = Content.Load<Texture2D>("GFX//SPRITES//powRapid");
            powTex[5] = Content.Load<Texture2D>("GFX//SPRITES//powShield");
            powTex[6] = Content.Load<Texture2D>("GFX//SPRITES//powSuper");
 
            // Three frames of the shield strip, cycled by drawShield.
            shield = new Texture2D[3];
            shield[0] = Content.Load<Texture2D>("GFX//SPRITES//shield1");
            shield[1] = Content.Load<Texture2D>("GFX//SPRITES//shield2");
            shield[2] = Content.Load<Texture2D>("GFX//SPRITES//shield3");
 
            // Health runs on a 0 to 100 scale and is shown as a percentage; pickups and level
            // heals clamp it to 100.
            thePlayer.health = 100;
            thePlayer.score = 0;
 
            // Sized for the largest rain count; numWeatherBits selects how many are used.
            weatherBit = new Vector2[100];
 
 
            // Default texture set for the title screens. updateTitleBlocks reloads the same pair
            // after a level has replaced them.
            level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile4");
            level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick10");
            bodLogo = Content.Load<Texture2D>("GFX//TITLE//aaa");
 
            // Title music is loaded once; gameplay music is reloaded for each level.
            titleMusic = Content.Load<Song>("MUSIC//title");
 
            //Marquee BLOCK MAP
            sbv = new string[5];
            // Each row is a string of '0' and '1', one character per map column, and a '1' places
            // a brick. updateTitleBlocks reads the first 117 columns as 8-pixel blocks, and
            // updateMarNewBricks reads the same columns as 64x32 bricks scrolling in from the
            // right.
            sbv[0] = "111100100000111110111110100010001000101111101000101111101111101111101000101111101111100011111010000011111010001011111";
            sbv[1] = "100010100000100010100000100100001000101000001100101000001000001000101100101000001000000010001010000010001010001010001";
            sbv[2] = "111100100000100010100000111000001000101110001010101011101110001111101010101000001110000011111010000011111011111011111";
            sbv[3] = "100010100000100010100000100100000101001000001001101001001000001000101001101000001000000010001010000010000010001010001";
            sbv[4] = "111100111110111110111110100010000010001111101000101111001111101000101000101111101111100010001011111010000010001010001";

            // initTips writes into the tips array created above, so it must run after that
            // allocation.
            initTips();
 
            // Title-screen background scroll of 9 pixels per frame to the right; levels replace it
            // with their own slower drift.
            level.tileMove = new Vector2(9, 0);

            //initialize Sound Effects pool
            sfxCounter = new int[6];
            // Six effect slots and six counters with ten instances each; only indices 0 to 4 are
            // loaded and get instances below, matching the values passed to playSfx.
            sfxEffect = new SoundEffect[6];
            sfxInstance = new SoundEffectInstance[6, 10];

            sfxEffect[0] = Content.Load<SoundEffect>("SFX//ballBounce");
            sfxEffect[1] = Content.Load<SoundEffect>("SFX//ballRelease");
            sfxEffect[2] = Content.Load<SoundEffect>("SFX//batHit");
            sfxEffect[3] = Content.Load<SoundEffect>("SFX//brickDead");
            sfxEffect[4] = Content.Load<SoundEffect>("SFX//pickUp");

            // Creates ten playback instances per effect so overlapping hits can sound together;
            // the loop bound of 5 matches the five effects loaded above.
            for (int a = 0; a < 5; a++)
            {
                for (int b = 0; b < 10; b++)
                {
                    sfxInstance[a, b] = sfxEffect[a].CreateInstance();
                }
            }
 
            // base.Initialize runs LoadContent, so spriteBatch is created after everything above
            // is set up.
            base.Initialize();
        }

        /// <summary>
        /// Initialize game tips.
        /// </summary>
        public void initTips()
        {
            //Simplest.
            tips[1, 1] = "You don't die if you lose a ball, only if you are hit!";
            // Rows are arcade levels and columns are stages, both from 1, so row 0 and column 0
            // stay null. drawPreLevel reads tips[level, stage] only in arcade mode, which covers
            // levels 1 to 10 and stages 1 to 3.
            tips[1, 2] = "Holding Right Trigger makes your bat move twice as fast.";
            tips[1, 3] = "Concentrate on one section to break through to the top!";
            //Easy.
            tips[2, 1] = "Only aim for a Kamikaze if you know you can dodge or hit it's friends!";
            tips[2, 2] = "Holding Left Trigger makes your bat move at half speed for precision.";
            tips[2, 3] = "The more balls you have in play the higher your score for each block";
            //Average.
            tips[3, 1] = "Hit triple fire blocks as far away as possible.";
            tips[3, 2] = "Learn the timing interval between balls, it can save your skin.";
            tips[3, 3] = "Strong blocks can be a pain but can be useful for rebounding.";
            //Slightly Challenging.
            tips[4, 1] = "Lightning is immediate, don't be under the block when it gets hit!";
            tips[4, 2] = "Try and destroy the most dangerous blocks first, make life easy!";
            tips[4, 3] = "You get 25% of your health back on completing a level.";
            //A little bit tougher.
            tips[5, 1] = "Be careful with power-ups, sometimes they can cause more trouble.";
            tips[5, 2] = "The more standard blocks on screen the more aggresive they get.";
            tips[5, 3] = "You're almost half way through Arcade Mode, well done!";
            //Starting to stress.
            tips[6, 1] = "Make sure you have room to dodge before hitting a Shaker!";
            tips[6, 2] = "On higher levels try and destroy blocks evenly or run out of room!";
            tips[6, 3] = "And I've got the biggest balls of them all.";
            //Getting tough.
            tips[7, 1] = "On sideways levels kill blocks quickly so you are not overwhelmed!";
            tips[7, 2] = "I'm sure you're too good for tips by now.";
            tips[8, 1] = "Why not go and buy 10 Amazingly Awful Games when you've done.";
            tips[8, 2] = "No really, they're awful, you have to play them to believe it!";
            //Fairish.
            tips[7, 3] = "Perhaps instead of hints some blatant advertising?";
            tips[8, 3] = "What else can I plug.";
            //Hard.
            tips[9, 1] = "Go buy ETMD as well, you get to shoot aliens and stuff.";
            tips[9, 2] = "And ETMD is only 240 Microsoft Points!";
            tips[9, 3] = "What do you mean you're not paying that?!! Cheap skate! :p";
            //Final.
            tips[10, 1] = "This is the third to last level, don't give up now!";
            tips[10, 2] = "After this level you get to face the final boss.";
            tips[10, 3] = "Time to face the final boss, get ready!";
        }
 
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Dying runs before every other section. goCount grows by 4 per frame from the 0 set
            // in updateCheckPlayerAlive, so it reaches 640 on the 160th frame. At that width the
            // two curtains drawn from each edge of the 1280-pixel screen meet, and the section
            // becomes game over.
            if (gameState.gameSection == gcon.GS_DYING)
            {
                goCount += 4;
                // updatePlayer normally clears the bat's rumble but no longer runs, so rumble is
                // stopped here every frame.
                GamePad.SetVibration(playerPad, 0, 0);

                if (goCount >= 639)
                {
                    gameState.gameSection = gcon.GS_GAMEOVER;
                }
            }

            // The section checks below are separate ifs, not else-ifs, and run top to bottom. A
            // block that changes the section lets a later block matching the new value run in the
            // same frame. For example, loading sets PRELEVEL and updatePreLevel then runs at once,
            // while LEVELCOMPLETE, checked further down, leaves LOADLEVEL for the next frame.
            if (gameState.gameSection == gcon.GS_LOADLEVEL)
            {
                updateLoadLevel();
            }
            // After B the menu block further down runs in this frame and polls input again. That
            // second poll copies the pressed B into oldGP, so the menu does not also read it as a
            // new press and jump back to the title.
            if (gameState.gameSection == gcon.GS_SHOWOTHERS)
            {
                updateInput();
                if (nowGP.Buttons.B == ButtonState.Pressed)
                {
                    if (oldGP.Buttons.B == ButtonState.Released)
                    {
                        gameState.gameSection = gcon.GS_MENU1;
                    }
                }
            }
            if (gameState.gameSection == gcon.GS_LASTLEVEL)
            {
                updateInput();
                if (nowGP.Buttons.A == ButtonState.Pressed)
                {
                    if (oldGP.Buttons.A == ButtonState.Released)
                    {
                        // The game-over block below sees the same A this frame, resets player one
                        // and the level, and returns to the title.
                        gameState.gameSection = gcon.GS_GAMEOVER;
                    }
                }
            }
            // screenCount counts down one per frame. When it runs out, the title music starts
            // looping at half volume and the marquee begins.
            if (gameState.gameSection == gcon.GS_LOGOSCREEN)
            {
                gameState.screenCount--;
                if (gameState.screenCount <= 0)
                {
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Volume = 0.5f;
                    MediaPlayer.Play(titleMusic);
                    gameState.gameSection = gcon.GS_MARQUEE;
                }
            }
            // In play the mode update runs only while unpaused. The paused block below is checked
            // afterward in the same frame, so a pause raised inside updatePlayer reaches it at
            // once.
            if (gameState.gameSection == gcon.GS_INGAME)
            {
                if (!paused) //if game is running (ie. not paused)
                {
                    if (gameState.gameType == gcon.GT_ARCADE) updateArcadeMode();
                    if (gameState.gameType == gcon.GT_SURVIVAL) updateSurvival();
                    if (gameState.gameType == gcon.GT_VERSUS) updateVersus();
                }
                // Polling again here moves the Start press that caused the pause into oldGP, which
                // stops the same press from also unpausing in this frame. While paused, both pads'
                // rumble is cleared because updatePlayer is not running.
                if (paused)
                {
                    GamePad.SetVibration(playerPad, 0, 0);
                    GamePad.SetVibration(otherPad, 0, 0);
                    updateInput();
 
                    if (nowGP.Buttons.Start == ButtonState.Pressed)
                    {
                        if (oldGP.Buttons.Start == ButtonState.Released)
                        {
                            paused = false;
                        }
                    }
 
                    // Quitting from pause resets player one's health, power-up, score and hit
                    // timer, rebuilds the title map, restarts the title music and sets level 1
                    // stage 1. The same reset appears for player two's Back, at game over and on
                    // the versus pre-level B press, so a new per-run field needs resetting in
                    // every copy.
                    if (nowGP.Buttons.Back == ButtonState.Pressed)
                    {
                        if (oldGP.Buttons.Back == ButtonState.Released)
                        {
                            paused = false;
                            updateTitleBlocks();
                            thePlayer.health = 100;
                            thePlayer.powerUp = 0;
                            thePlayer.score = 0;
                            thePlayer.beenHit = 0;
                            MediaPlayer.IsRepeating = true;
                            MediaPlayer.Volume = 0.5f;
                            MediaPlayer.Play(titleMusic);
                            gameState.gameSection = gcon.GS_PRESSSTART;
                            gameState.level = 1;
                            gameState.stage = 1;
                        }
                    }
                    // In versus the second pad can also resume or quit, using its own current and
                    // previous states.
                    if (gameState.gameType == gcon.GT_VERSUS)
                    {
                        updateInput2();
                        if (nowOP.Buttons.Start == ButtonState.Pressed)
                        {
                            if (oldOP.Buttons.Start == ButtonState.Released)
                            {
                                paused = false;
                            }
                        }
                        if (nowOP.Buttons.Back == ButtonState.Pressed)
                        {
                            if (oldOP.Buttons.Back == ButtonState.Released)
                            {
                                paused = false;
                                updateTitleBlocks();
                                thePlayer.health = 100;
                                thePlayer.powerUp = 0;
                                thePlayer.score = 0;
                                thePlayer.beenHit = 0;
                                MediaPlayer.IsRepeating = true;
                                MediaPlayer.Volume = 0.5f;
                                MediaPlayer.Play(titleMusic);
                                gameState.gameSection = gcon.GS_PRESSSTART;
                                gameState.level = 1;
                                gameState.stage = 1;
                            }
                        }
                    }
                }
            }
            // Pre-level waits for an A press and shows the brick legend; in versus it also waits
            // for a second player to claim a pad.
            if (gameState.gameSection == gcon.GS_PRELEVEL)
            {
                updatePreLevel();
            }
            if (gameState.gameSection == gcon.GS_MARQUEE)
            {
                updateMarquee();
            }
            // After any press on the marquee, the bricks fly outward until none are left on
            // screen.
            if (gameState.gameSection == gcon.GS_MARQSTART)
            {
                updateMarqBang();
            }
            // Title prompt: flCounter loops 0..59 to blink the text, and Start on any of the four
            // pads makes that pad player one and opens the five-option menu. Pads are checked One
            // to Four, so if several press Start in the same frame, the highest-numbered one wins.
            if (gameState.gameSection == gcon.GS_PRESSSTART)
            {
                flCounter++;
                if (flCounter > 59) flCounter = 0;
 
                updateBackTiles();
                // Read straight from the pad instead of through updateInput, because playerPad is
                // not chosen yet. The menu block at the end of Update then runs in the same frame
                // with the new pad.
                GamePadState p0 = GamePad.GetState(PlayerIndex.One);
                if (p0.Buttons.Start == ButtonState.Pressed)
                {
                    playerPad = PlayerIndex.One;
                    numOptions = 5;
                    selectedOption = 1;
                    gameState.gameSection = gcon.GS_MENU1;
                }
                GamePadState p1 = GamePad.GetState(PlayerIndex.Two);
                if (p1.Buttons.Start == ButtonState.Pressed)
                {
                    playerPad = PlayerIndex.Two;
                    numOptions = 5;
                    selectedOption = 1;
                    gameState.gameSection = gcon.GS_MENU1;
                }
                GamePadState p2 = GamePad.GetState(PlayerIndex.Three);
                if (p2.Buttons.Start == ButtonState.Pressed)
                {
                    playerPad = PlayerIndex.Three;
                    numOptions = 5;
                    selectedOption = 1;
                    gameState.gameSection = gcon.GS_MENU1;
                }
                GamePadState p3 = GamePad.GetState(PlayerIndex.Four);
                if (p3.Buttons.Start == ButtonState.Pressed)
                {
                    playerPad = PlayerIndex.Four;
                    numOptions = 5;
                    selectedOption = 1;
                    gameState.gameSection = gcon.GS_MENU1;
                }
            }
            // Moves to the next stage, and after stage 3 rolls over to stage 1 of the next level;
            // for example, level 2 stage 3 becomes level 3 stage 1. The load block sits higher in
            // Update, so loading happens on the next frame.
            if (gameState.gameSection == gcon.GS_LEVELCOMPLETE)
            {
                gameState.stage++;
                if (gameState.stage > 3)
                {
                    gameState.stage = 1;
                    gameState.level++;
                }
                gameState.gameSection = gcon.GS_LOADLEVEL;
            }
            // Game over waits for A on player one's pad. Only the current state is tested, so an A
            // still held when this section begins returns to the title at once.
            if (gameState.gameSection == gcon.GS_GAMEOVER)
            {
                GamePad.SetVibration(playerPad, 0, 0);
                GamePad.SetVibration(otherPad, 0, 0);
                updateInput();
 
                if (nowGP.Buttons.A == ButtonState.Pressed)
                {
                    // Rebuilding the title map also reloads the default backdrop and brick
                    // textures that the last level replaced.
                    updateTitleBlocks();
                    thePlayer.health = 100;
                    thePlayer.powerUp = 0;
                    thePlayer.score = 0;
                    thePlayer.beenHit = 0;
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Volume = 0.5f;
                    MediaPlayer.Play(titleMusic);
                    gameState.gameSection = gcon.GS_PRESSSTART;
                    gameState.level = 1;
                    gameState.stage = 1;
                }
            }
            if (gameState.gameSection == gcon.GS_MENU1)
            {
                updateMainMenu();
            }

 
            // Lets registered components update, including the gamer services component added in
            // Initialize.
            base.Update(gameTime);
        }

        /// <summary>
        /// Update player 1 pad for VERSUS game beginning.
        /// </summary>
        public void updatePreLevVersus()
        {
            // Any pad other than player one's can claim the second bat by pressing A. Pads are
            // tested One to Four and each match overwrites otherPad, so if two pads press in one
            // frame, the later pad wins. Only the current state is read, with no press edge.
            if (playerPad != PlayerIndex.One)
            {
                GamePadState P1 = GamePad.GetState(PlayerIndex.One);
                if (P1.Buttons.A == ButtonState.Pressed)
                {
                    otherPad = PlayerIndex.One;
                    MediaPlayer.Play(gameMusic);
                    // Killing all bricks clears the pre-level legend, so play starts on an empty
                    // board that updateNewBricksKeepNum refills.
                    foreach (Brick brick in bricks)
                    {
                        brick.alive = false;
                    }
                    gameState.gameSection = gcon.GS_INGAME;
                }
            }
            if (playerPad != PlayerIndex.Two)
            {
                GamePadState P2 = GamePad.GetState(PlayerIndex.Two);
                if (P2.Buttons.A == ButtonState.Pressed)
                {
                    otherPad = PlayerIndex.Two;
                    MediaPlayer.Play(gameMusic);
                    foreach (Brick brick in bricks)
                    {
                        brick.alive = false;
                    }
                    gameState.gameSection = gcon.GS_INGAME;
                }
            }
            if (playerPad != PlayerIndex.Three)
            {
                GamePadState P3 = GamePad.GetState(PlayerIndex.Three);
                if (P3.Buttons.A == ButtonState.Pressed)
                {
                    otherPad = PlayerIndex.Three;
                    MediaPlayer.Play(gameMusic);
                    foreach (Brick brick in bricks)
                    {
                        brick.alive = false;
                    }
                    gameState.gameSection = gcon.GS_INGAME;
                }
            }
            if (playerPad != PlayerIndex.Four)
            {
                GamePadState P4 = GamePad.GetState(PlayerIndex.Four);
                if (P4.Buttons.A == ButtonState.Pressed)
                {
                    otherPad = PlayerIndex.Four;
                    MediaPlayer.Play(gameMusic);
                    foreach (Brick brick in bricks)
                    {
                        brick.alive = false;
                    }
                    gameState.gameSection = gcon.GS_INGAME;
                }
            }
            // B on player one's pad, read by updatePreLevel's earlier updateInput call, leaves
            // versus and returns to the title with the standard reset.
            if (nowGP.Buttons.B == ButtonState.Pressed)
            {
                updateTitleBlocks();
                thePlayer.health = 100;
                thePlayer.powerUp = 0;
                thePlayer.score = 0;
                thePlayer.beenHit = 0;
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Volume = 0.5f;
                MediaPlayer.Play(titleMusic);
                gameState.gameSection = gcon.GS_PRESSSTART;
                gameState.level = 1;
                gameState.stage = 1;
            }
        }
 
        /// <summary>
        /// Update the game between a level load and start.
        /// </summary>
        public void updatePreLevel()
        {
            // Input is polled first so both the A check here and the versus B check in
            // updatePreLevVersus see this frame's pad state.
            updateInput();
            // Runs the legend bricks' blink and flashy animation. On the PRELEVEL section
            // updateBricks skips the downward drift and returns before diving or shooting.
            updateBricks();

            //For VERSUS mode we begin differently

            if (gameState.gameType == gcon.GT_VERSUS)
            {
                updatePreLevVersus();
            }

            //play arcade and survival game - game object 'A' start.
            if(gameState.gameType != gcon.GT_VERSUS)
            {
                // Arcade and survival start on a new A press by player one. The load method
                // already loaded the music and set it to repeat.
                if (nowGP.Buttons.A == ButtonState.Pressed)
                {
                    if (oldGP.Buttons.A == ButtonState.Released)
                    {
                        MediaPlayer.Play(gameMusic);
                        foreach (Brick brick in bricks)
                        {
                            brick.alive = false;
                        }
                        gameState.gameSection = gcon.GS_INGAME;
                    }
                }
            }

            //display the block types for the level.
            if (!bricks[0].alive)
            {
                // Builds the legend only when slot 0 is dead, which is the case right after a load
                // has killed every brick, so it is placed once and then left alone. Once A starts
                // play the section is no longer PRELEVEL, so the bricks killed above are not
                // rebuilt.
                if (gameState.gameSection == gcon.GS_PRELEVEL)
                {
                    // Legend rows start at y 280 and step 32 pixels. drawPreLevel writes each
                    // description from y 277 with the same step, so every line sits beside its
                    // brick. tempY advances only when a row is placed, which keeps the unlocked
                    // rows together.
                    float tempY = 280;
                    bricks[0].setStandardBrick(random.Next(200), random.Next(200), new Vector2(128, tempY));
 
                    tempY += 32;
                    bricks[1].setBlueBrick(random.Next(200), random.Next(200), new Vector2(128, tempY));

                    tempY += 32;
                    bricks[2].setFireBrick(random.Next(200), random.Next(200), new Vector2(128, tempY));

                    tempY += 32;
                    bricks[3].setStrongBrick(0, 0, new Vector2(128, tempY));

                    tempY += 32;
                    // In arcade, brick types join the legend as they first appear: divers from
                    // level 2, triple fire from 3, lightning from 4 and shakers from 6. Survival
                    // and versus show all eight.
                    if (gameState.level >= 2 || gameState.gameType != gcon.GT_ARCADE)
                    {
                    bricks[4].setDiverBrick(random.Next(200), random.Next(200), new Vector2(128, tempY));
                    tempY += 32;
                    }
                    if (gameState.level >= 3 || gameState.gameType != gcon.GT_ARCADE)
                    {
                    bricks[5].set3FireBrick(random.Next(200), random.Next(200), new Vector2(128, tempY));
                    tempY += 32;
                    }
                    if (gameState.level >= 4 || gameState.gameType != gcon.GT_ARCADE)
                    {
                    bricks[6].setLightningBrick(random.Next(200), random.Next(200), new Vector2(128, tempY));
                    tempY += 32;
                    }
                    if (gameState.level >= 6 || gameState.gameType != gcon.GT_ARCADE)
                    {
                    bricks[7].setShakerBrick(random.Next(200), random.Next(200), new Vector2(128, tempY));
                    tempY += 32;
                    }
                }
            }
        }

        /// <summary>
        /// Update the main menu.
        /// </summary>
        public void updateMainMenu()
        {
            // Keeps the title backdrop scrolling behind the menu.
            updateBackTiles();

            //if guide is not visible then accept player input.
            if (!Guide.IsVisible)
            {
                // While the guide overlay is up, input is not polled, so nowGP and oldGP keep
                // their last values and no new press edges appear.
                updateInput();
            }

            //go back to to title screen.
            if (nowGP.Buttons.B == ButtonState.Pressed)
            {
                // B returns to the title without changing numOptions or selectedOption.
                if (oldGP.Buttons.B == ButtonState.Released)
                {
                    gameState.gameSection = gcon.GS_PRESSSTART;
                }
            }

            //scroll up game option.
            if (optionUp())
            {
                // Wraps upward: from option 1 the selection drops to 0 and is then set to
                // numOptions, the last row.
                selectedOption--;
                if (selectedOption <= 0)
                {
                    selectedOption = numOptions;
                }
            }

            //scroll down game option.
            if(optionDown())
            {
                // Wraps downward from the last option back to 1.
                selectedOption++;
                if (selectedOption > numOptions)
                {
                    selectedOption = 1;
                }
            }

            //play game AND go to market place if trial mode and selected the unlock full game option.
            if (nowGP.Buttons.A == ButtonState.Pressed)
            {
                if (oldGP.Buttons.A == ButtonState.Released)
                {
                    // Option 1 always starts arcade. Options 2 and 3 start survival and versus
                    // only outside trial mode and do nothing in trial, matching the locked labels
                    // drawMainMenu shows.
                    if (selectedOption == 1)
                    {
                        gameState.gameType = gcon.GT_ARCADE;
                        gameState.gameSection = gcon.GS_LOADLEVEL;
                    }
                    if (selectedOption == 2)
                    {
                        if (!Guide.IsTrialMode)
                        {
                            gameState.gameType = gcon.GT_SURVIVAL;
                            gameState.gameSection = gcon.GS_LOADLEVEL;
                        }
                    }
                    if (selectedOption == 3)
                    {
                        if (!Guide.IsTrialMode)
                        {
                            gameState.gameType = gcon.GT_VERSUS;
                            gameState.gameSection = gcon.GS_LOADLEVEL;
                        }
                    }
                    // Option 4 has two meanings: the other-titles screen in the full game, or the
                    // marketplace in trial mode.
                    if (selectedOption == 4)
                    {
                        if (!Guide.IsTrialMode)
                        {
                            gameState.gameSection = gcon.GS_SHOWOTHERS;
                        }
                    }
                    if (selectedOption == 4)
                    {
                        if (Guide.IsTrialMode)
                        {
                            if (Guide.IsTrialMode)
                            {
                                if (!Guide.IsVisible)
                                {
                                    // Looks up the gamer on player one's pad; the null check skips
                                    // the purchase path when that pad has no signed-in gamer.
                                    SignedInGamer sigG = Gamer.SignedInGamers[playerPad];
                                    if (sigG != null)
                                    {
                                        // Any exception from the privilege check or from opening
                                        // the marketplace is swallowed, and the menu stays as it
                                        // was.
                                        try
                                        {
                                            if (sigG.Privileges.AllowPurchaseContent)
                                            {
                                                if (!Guide.IsVisible)
                                                {
                                                    // After the marketplace opens, input is polled once
                                                    // more and the cursor returns to option 1.
                                                    Guide.ShowMarketplace(playerPad);
                                                    updateInput();
                                                    selectedOption = 1;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Option 5 closes the game.
                    if (selectedOption == 5)
                    {
                        Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Moves selected option on main menu up.
        /// </summary>
        /// <returns>true if a valid updated was performed.</returns>
        public bool optionUp()
        {
            // Reports a new upward press from either the left stick or the d-pad. The stick counts
            // only when it rises above 0.2 after being below 0.2 on the last frame, so holding it
            // up moves the cursor once. Stick Y going from 0.1 to 0.5 gives true; staying at 0.5
            // on the next frame gives false.
            bool valid = false;
            if (nowGP.ThumbSticks.Left.Y > 0.2)
            {
                if (oldGP.ThumbSticks.Left.Y < 0.2)
                {
                    valid = true;
                }
            }
            // The d-pad uses the usual test: pressed now, released before.
            if (nowGP.DPad.Up == ButtonState.Pressed)
            {
                if (oldGP.DPad.Up == ButtonState.Released)
                {
                    valid = true;
                }
            }
            return valid;
        }

        /// <summary>
        /// Moves selected option on main menu down.
        /// </summary>
        /// <returns>true if a valid updated was performed.</returns>
        public bool optionDown()
        {
            // Mirror of optionUp with the stick threshold at -0.2: a move from -0.1 to -0.6 counts
            // once, and a held stick does not repeat.
            bool valid = false;
            if (nowGP.ThumbSticks.Left.Y < -0.2)
            {
                if (oldGP.ThumbSticks.Left.Y > -0.2)
                {
                    valid = true;
                }
            }
            if (nowGP.DPad.Down == ButtonState.Pressed)
            {
                if (oldGP.DPad.Down == ButtonState.Released)
                {
                    valid = true;
                }
            }
            return valid;
        }

        /// <summary>
        /// Update blocks in title scene lightweight display.
        /// </summary>
        public void updateTitleBlocks()
        {
            // Restores the default backdrop and brick textures, since each level loads its own
            // into the same level fields.
            level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile4");
            level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick10");
            
            
            // count is the next free miniBricks slot. The map never changes, so every call fills
            // the same leading slots with the same layout.
            int count = 0;
 
            // Walks map columns in the outer loop and rows in the inner loop, covering 117 columns
            // of the five rows.
            for (int a = 0; a < 117; a++)
            {
                for (int b = 0; b < 5; b++)
                {
                    if (sbv[b].Substring(a, 1) == "1")
                    {
                        // Column a, row b becomes an 8x8 block at x 158 + 8a, y 120 + 8b; for
                        // example, column 10 of row 2 lands at (238, 136). The random tile offsets
                        // choose which part of the brick texture each block shows.
                        miniBricks[count].setStandardBrick(random.Next(200), random.Next(200), new Vector2(128 + 30 + (a * 8), 120 + (b * 8)));
                        count++;
                    }
                }
            }
        }
 
        /// <summary>
        /// Update marquee with bricks exploding.
        /// </summary>
        public void updateMarqBang()
        {
            // Explosion after a key press on the marquee: every live brick moves by the velocity
            // updateMarPressedStart gave it.
            updateBackTiles();
            int count = 0;
            foreach (Brick brick in bricks)
            {
                if (brick.alive)
                {
                    count++;
                    brick.position += brick.velocity;
                    // A brick is gone once it is fully past the left or top edge, allowing for its
                    // 64x32 size, or once its corner passes the right or bottom edge.
                    if (brick.position.X < -64 || brick.position.X > 1280 || brick.position.Y < -32 || brick.position.Y > 720)
                    {
                        brick.alive = false;
                    }
                }
            }
            // When the last brick leaves the screen, the static title map is built and the Start
            // prompt appears.
            if (count == 0)
            {
                updateTitleBlocks();
                gameState.gameSection = gcon.GS_PRESSSTART;
            }
        }
 
        /// <summary>
        /// Update the bricks in the title tickertape.
        /// </summary>
        public void updateMarquee()
        {
            // Each frame this scrolls the marquee bricks, adds the next map column when one is
            // due, then checks for a press that blows them apart.
            updateBackTiles();
            updateMarMoveBricks();
            updateMarNewBricks();
            updateMarPressedStart();
        }

        /// <summary>
        /// Update keypresses during the title marquee.
        /// </summary>
        public void updateMarPressedStart()
        {
            // Start or A on any of the four pads ends the marquee; only current states are read.
            bool anyKPressed = false;
            GamePadState p0 = GamePad.GetState(PlayerIndex.One);
            if (p0.Buttons.Start == ButtonState.Pressed || p0.Buttons.A == ButtonState.Pressed)
            {
                anyKPressed = true;
            }
            GamePadState p1 = GamePad.GetState(PlayerIndex.Two);
            if (p1.Buttons.Start == ButtonState.Pressed || p1.Buttons.A == ButtonState.Pressed)
            {
                anyKPressed = true;
            }
            GamePadState p2 = GamePad.GetState(PlayerIndex.Three);
            if (p2.Buttons.Start == ButtonState.Pressed || p2.Buttons.A == ButtonState.Pressed)
            {
                anyKPressed = true;
            }
            GamePadState p3 = GamePad.GetState(PlayerIndex.Four);
            if (p3.Buttons.Start == ButtonState.Pressed || p3.Buttons.A == ButtonState.Pressed)
            {
                anyKPressed = true;
            }
            if (anyKPressed)
            {
                foreach (Brick brick in bricks)
                {
                    // Picks a velocity whose absolute X and Y add up to 20: xx is 0..20, yy is 20
                    // - xx, and each gets a random sign. For instance xx 7 gives yy 13, and with
                    // both signs flipped the brick flies at (-7, -13).
                    int xx = random.Next(21);
                    int yy = 20 - xx;
                    if (random.Next(2) == 1)
                    {
                        xx = -xx;
                    }
                    if (random.Next(2) == 1)
                    {
                        yy = -yy;
                    }
                    // Every pool slot gets a velocity, live or not; updateMarqBang moves only the
                    // live ones.
                    brick.velocity = new Vector2(xx, yy);
                }
                gameState.gameSection = gcon.GS_MARQSTART;
            }
        }
        
        /// <summary>
        /// Update the currently onscreen blocks in the title tickertape.
        /// </summary>
        public void updateMarMoveBricks()
        {
            foreach (Brick brick in bricks)
            {
                if (brick.alive)
                {
                    // Marquee bricks slide left 8 pixels a frame, the same step updateMarNewBricks
                    // adds to m_count, so each new column appears exactly one 64-pixel brick width
                    // behind the last.
                    brick.position.X -= 8;
                    if (brick.position.X < -64)
                    {
                        brick.alive = false;
                    }
                }
            }
        }
 
        /// <summary>
        /// Update adding new blocks in the title tickertape.
        /// </summary>
        public void updateMarNewBricks()
        {
            // A new column is due every 8 frames (64 / 8).
            m_count += 8;
            if (m_count >= 64)
            {
                m_count = 0;
                // Columns 0 to 116 hold map data. Past that, m_place keeps counting with nothing
                // spawned, so the marquee keeps running.
                if (m_place <= 116)
                {
                    for (int t = 0; t < 5; t++)
                    {
                        if (sbv[t].Substring(m_place, 1) == "1")
                        {
                            // Rows are stacked 32 pixels apart from y 244, so the five rows span y
                            // 244 to 404, counting the last brick's height.
                            float stY = 244 + t * 32;
                            bricks[m_brick].setStandardBrick(random.Next(200), random.Next(200), new Vector2(1280, stY));
                            // blink is left at 1. updateBricks does not run during the marquee, so
                            // blink never counts down and drawEye skips the eye overlay on these
                            // bricks.
                            bricks[m_brick].blink = 1;
                            m_brick++;
                            // Slots are reused in a ring of 200. At most five bricks are added per
                            // 8 frames, so the ring takes at least 320 frames to wrap, longer than
                            // the roughly 170 frames a brick needs to travel from x 1280 past -64
                            // and be killed.
                            if (m_brick > 199)
                            {
                                m_brick = 0;
                            }
                        }
                    }
                }
                m_place++;
                // At 137, twenty empty steps (160 frames) after the last map column, the marquee
                // ends and the static title appears.
                if (m_place == 137)
                {
                    updateTitleBlocks();
                    gameState.gameSection = gcon.GS_PRESSSTART;
                }
            }
        }

        /// <summary>
        /// Initialize VERSUS game.
        /// </summary>
        public void updateLoadVersus()
        {
            //initialize some common variables.
            retreating = false;
            // tileOff is the background scroll position; resetting it starts every level's
            // backdrop aligned.
            gameState.tileOff = new Vector2(0, 0);
            // Player one starts 256 pixels left of centre and player two 256 right, each with its
            // bottom at y 648 (720 - 72). Both positions use player one's sprite size.
            thePlayer.position = new Vector2(640 - (thePlayer.sprite.Width / 2) - 256, 720 - 72 - thePlayer.sprite.Height);
            otherPlayer.position = new Vector2(640 - (thePlayer.sprite.Width / 2) + 256, 720 - 72 - thePlayer.sprite.Height);
            // resetObjects clears pools, timers and tables. gameType is already versus, so it
            // gives powChoice the four-type versus split.
            resetObjects();
            thePlayer.health = 100;
            otherPlayer.health = 100;
            thePlayer.score = 0;

            //load up random music.
            int mus = random.Next(3) + 1;
            // Picks one of the three gameplay tracks at random; random.Next(3) + 1 is 1, 2 or 3.
            if (mus == 1)
            {
                gameMusic = Content.Load<Song>("MUSIC//bat1");
            }
            if (mus == 2)
            {
                gameMusic = Content.Load<Song>("MUSIC//bat2");
            }
            if (mus == 3)
            {
                gameMusic = Content.Load<Song>("MUSIC//bat3");
            }

            //initialize some descriptive level values.
            level.status = Content.Load<Texture2D>("GFX//BORDER//status5");
            // Picks a matching border, backdrop and brick texture set at random.
            updateRandomTheme();
            level.type = LevelTypes.LT_KEEPNUM;
            level.tileMove = new Vector2(0.05f, 0.2f);
            // numBricks is the live count updateNewBricksKeepNum keeps topping up.
            // updateCheckVersus raises it by one on each step, up to 200.
            level.numBricks = 64;
            level.numNeeded = 0;
            level.com_destroyNum = true;
            level.shotFrequency = 20;
            level.diveFrequency = 150;
            level.diveSpeed = 8;
            level.shotSpeed = 6;
            gameState.stage = 1;
            gameState.level = 0;
            // screenCount 500 is the delay before updateCheckVersus first raises the pace; later
            // steps come every 250 frames.
            gameState.screenCount = 500;

            //play game music.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.6f;
        
            //kill off current bricks.
            foreach (Brick brick in bricks)
            {
                brick.alive = false;
            }


            // Play music is not started here. The pre-level A press that claims player two's pad
            // starts it.
            gameState.gameSection = gcon.GS_PRELEVEL;
        }

        ///<summary>
        /// Creates a random game theme.
        ///</summary>
        public void updateRandomTheme()
        {
            // random.Next(10) + 1 gives 1 to 10, matching the ten numbered border, backdrop and
            // brick asset sets.
            int num = random.Next(10) + 1;
            level.border = Content.Load<Texture2D>("GFX//BORDER//border" + num.ToString());
            level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile" + num.ToString());
            level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick" + num.ToString());
        }

        /// <summary>
        /// Initialize SURVIVAL game.
        /// </summary>
        public void updateLoadSurvival()
        {
            retreating = false;
            gameState.tileOff = new Vector2(0, 0);
            // A single bat is centred horizontally with its bottom at y 648.
            thePlayer.position = new Vector2(640 - (thePlayer.sprite.Width / 2), 720 - 72 - thePlayer.sprite.Height);
            resetObjects();
            thePlayer.health = 100;
            thePlayer.score = 0;

            //load up random music.
            int mus = random.Next(3) + 1;
            if (mus == 1)
            {
                gameMusic = Content.Load<Song>("MUSIC//bat1");
            }
            if (mus == 2)
            {
                gameMusic = Content.Load<Song>("MUSIC//bat2");
            }
            if (mus == 3)
            {
                gameMusic = Content.Load<Song>("MUSIC//bat3");
            }

            //initialize some descriptive level values.
            level.status = Content.Load<Texture2D>("GFX//BORDER//status4");
            updateRandomTheme();
            level.type = LevelTypes.LT_KEEPNUM;
            level.tileMove = new Vector2(0.05f, 0.2f);
            // Survival keeps 64 bricks alive at first, and updateCheckSurvival adds two more every
            // 500 frames.
            level.numBricks = 64;
            // numNeeded starts at 0 and, with com_destroyNum on, drops by one per broken brick.
            // drawStatus shows 0 - numNeeded, so after 12 breaks it reads 12. Survival never
            // checks for a level end.
            level.numNeeded = 0;
            level.com_destroyNum = true;
            level.shotFrequency = 25;
            level.diveFrequency = 195;
            level.diveSpeed = 6;
            level.shotSpeed = 4;
            gameState.stage = 1;
            gameState.level = 0;
            // The first difficulty step comes after 500 frames.
            gameState.screenCount = 500;

            //play game music.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.6f;
        
            //kill off current bricks.
            foreach (Brick brick in bricks)
            {
                brick.alive = false;
            }


            gameState.gameSection = gcon.GS_PRELEVEL;
        }

        /// <summary>
        /// Initialize game level.
        /// </summary>
        public void updateLoadLevel()
        {
            // initialize SURVIVAL game.
            if (gameState.gameType == gcon.GT_SURVIVAL)
            {
                // Survival and versus each set their own configuration and move to the pre-level
                // screen; the arcade branch below handles the numbered levels.
                updateLoadSurvival();
            }

            // initialize VERSUS game.
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                updateLoadVersus();
            }


            //initialize ARCADE mode game.
            if (gameState.gameType == gcon.GT_ARCADE)
            {
                // goodToGo stays false if no level/stage block below matches, which happens once
                // the game has moved past level 10.
                bool goodToGo = false;
                retreating = false;
                gameState.tileOff = new Vector2(0, 0);
                thePlayer.position = new Vector2(640 - (thePlayer.sprite.Width / 2), 720 - 72 - thePlayer.sprite.Height);
                // resetObjects runs before any level values are set. It clears the boss, timers
                // and goal flags and sets every brickChoice slot to 1, so each stage only has to
                // overwrite the ranges it wants.
                resetObjects();
                // Arcade carries health across stages and heals 25 on each load, capped at 100: 90
                // health becomes 100, and 40 becomes 65.
                thePlayer.health += 25;
                if (thePlayer.health > 100)
                {
                    thePlayer.health = 100;
                }
                // Music follows the stage number, so every level plays the same three tracks in
                // order.
                if (gameState.stage == 1)
                {
                    gameMusic = Content.Load<Song>("MUSIC//bat1");
                }
                if (gameState.stage == 2)
                {
                    gameMusic = Content.Load<Song>("MUSIC//bat2");
                }
                if (gameState.stage == 3)
                {
                    gameMusic = Content.Load<Song>("MUSIC//bat3");
                }
                //do level 1
                if (gameState.level == 1)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border1");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile1");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick1");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 64;
                        // Goal of 70 broken bricks. com_destroyNum makes each break reduce
                        // numNeeded, and updateCheckLevelEnd starts the retreat once it drops
                        // below 1.
                        level.numNeeded = 70;
                        level.com_destroyNum = true;
                        level.shotFrequency = 25;
                        level.diveFrequency = 195;
                        level.diveSpeed = 6;
                        level.shotSpeed = 4;
     
                        // Slots 0-9 become type 2 and slots 10-19 type 3, 10% each, and slots
                        // 20-21 type 4, 2%; the other 78 slots keep the 1 set by resetObjects.
                        posBricks(2, 0, 9);
                        posBricks(3, 10, 19);
                        posBricks(4, 20, 21);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border1");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile1");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick1");
                        level.type = LevelTypes.LT_LEFT;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        // Sideways levels spawn through updateLeftBlocks or updateRightBlocks, so
                        // numBricks is not read and is set to 0.
                        level.numBricks = 0;
                        level.numNeeded = 80;
                        // Horizontal speed in pixels per frame for left-scrolling bricks. New
                        // bricks arrive one 64-pixel spacing apart, so at 2 a brick is released
                        // every 32 frames.
                        level.blockMove = 2f;
                        level.com_destroyNum = true;
                        level.shotFrequency = 25;
                        level.diveFrequency = 195;
                        level.diveSpeed = 6;
                        level.shotSpeed = 4.2f;
     
                        posBricks(2, 0, 19);
                        posBricks(3, 20, 39);
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border1");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile1");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick1");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        // Boss stages keep fewer bricks alive, and updateNewBricksKeepNum spawns
                        // them from y 168 so they stay below the boss.
                        level.numBricks = 48;
                        // On boss stages numNeeded is the number of hits the boss takes.
                        // com_destroyNum is off, so broken bricks do not count toward it, and
                        // colBallToBrick kills the boss when it reaches 0.
                        level.numNeeded = 1;
                        level.com_destroyNum = false;
                        level.shotFrequency = 25;
                        level.diveFrequency = 195;
                        level.diveSpeed = 6;
                        level.shotSpeed = 4.2f;
     
                        posBricks(2, 0, 9);
                        posBricks(3, 10, 19);
                        posBricks(4, 20, 23);
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock1");
                        // Boss health goes down on each hit, but the boss dies by numNeeded, which
                        // is set to the same number.
                        theBoss.health = 1;
                        theBoss.maxHealth = 1;
                        // The boss starts at the top-left of the play area, (128, 104), and
                        // updateBoss bounces it between x 128 and 1152 minus its width.
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(3, 0);
                    }
                }
                //do level 2
                if (gameState.level == 2)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border2");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile2");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick2");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.2f, 0.05f);
                        level.numBricks = 80;
                        level.numNeeded = 90;
                        level.com_destroyNum = true;
                        level.shotFrequency = 24;
                        level.diveFrequency = 190;
                        level.diveSpeed = 6;
                        level.shotSpeed = 4.4f;
     
                        posBricks(2, 0, 9);
                        posBricks(3, 10, 19);
                        posBricks(4, 20, 23);
                        posBricks(5, 24, 28);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border2");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile2");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick2");
                        level.type = LevelTypes.LT_DOWN;
                        // Downward levels scroll the backdrop mostly vertically and feed rows in
                        // from the top through updateDownBricks.
                        level.tileMove = new Vector2(0.02f, 1.5f);
                        level.numBricks = 0;
                        level.numNeeded = 100;
                        // blockMove here is the descent in pixels per frame. At 0.05 the board
                        // drops one pixel about every 20 frames, and a new row arrives after about
                        // 640 frames, one 32-pixel row height.
                        level.blockMove = 0.05f;
                        level.com_destroyNum = true;
                        level.shotFrequency = 24;
                        level.diveFrequency = 190;
                        level.diveSpeed = 7;
                        level.shotSpeed = 4.6f;
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 17);
                        posBricks(5, 18, 27);
                        posBricks(4, 28, 35);
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border2");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile2");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick2");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 48;
                        level.numNeeded = 2;
                        level.com_destroyNum = false;
                        level.shotFrequency = 25;
                        level.diveFrequency = 195;
                        level.diveSpeed = 7;
                        level.shotSpeed = 4.6f;
      
                        // Thirteen slots become type 5 and eighteen type 3; the other 69 stay at
                        // 1.
                        posBricks(5, 0, 12);
                        posBricks(3, 13, 30);
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 2;
                        theBoss.maxHealth = 2;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(2, 0);
                    }
                }
                //do level 3
                if (gameState.level == 3)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border3");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile3");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick3");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.2f, 0.05f);
                        level.numBricks = 80;
                        level.numNeeded = 110;
                        level.com_destroyNum = true;
                        level.shotFrequency = 23;
                        level.diveFrequency = 185;
                        level.diveSpeed = 7;
                        level.shotSpeed = 4.8f;
     
                        posBricks(2, 0, 5);
                        posBricks(3, 6, 15);
                        posBricks(4, 16, 18);
                        posBricks(5, 19, 26);
                        posBricks(6, 27, 35);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border3");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status2");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile3");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick3");
                        level.type = LevelTypes.LT_LEFT;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 0;
                        level.numNeeded = 60;
                        // com_timer with numNeeded 60 makes this a survival stage: updateTimer
                        // removes one every 60 frames and the stage ends after it drops below 0.
                        level.blockMove = 6f;
                        level.shotFrequency = 23;
                        level.diveFrequency = 185;
                        level.diveSpeed = 7;
                        level.shotSpeed = 5f;
     
                        posBricks(2, 0, 2);
                        posBricks(3, 3, 15);
                        posBricks(6, 16, 20);
                        posBricks(5, 21, 40);
                        level.com_timer = true;
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border3");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile3");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick3");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 16;
                        level.numNeeded = 3;
                        level.com_destroyNum = false;
                        level.shotFrequency = 23;
                        level.diveFrequency = 185;
                        level.diveSpeed = 7;
                        level.shotSpeed = 5f;
      
                        posBricks(5, 0, 19);
                        posBricks(3, 20, 39);
                        posBricks(6, 40, 59);
                        posBricks(3, 60, 79);
                        posBricks(6, 80, 94);
                        posBricks(5, 95, 99); 
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 3;
                        theBoss.maxHealth = 3;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(4, 0);
                    }
                }
                //do level 4
                if (gameState.level == 4)
                {
                    // Rain is on for every stage of level 4; resetObjects turns it off again on
                    // the next load.
                    level.raining = true;
                    weatherPart = Content.Load<Texture2D>("GFX//SPRITES//rain");
                    // Level 4 uses all 100 rain slots, each starting at a random x from 0 to 1999
                    // and up to 99 pixels above the screen.
                    numWeatherBits = 100;
                    for (int a = 0; a < numWeatherBits; a++)
                    {
                        weatherBit[a] = new Vector2(random.Next(2000), 0 - random.Next(100));
                    }
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border4");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile4");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick4");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.2f, 0.05f);
                        level.numBricks = 96;
                        level.numNeeded = 130;
                        level.com_destroyNum = true;
                        level.shotFrequency = 22;
                        level.diveFrequency = 180;
                        level.diveSpeed = 7;
                        level.shotSpeed = 5.2f;
      
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border4");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile4");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick4");
                        level.type = LevelTypes.LT_RIGHT;
                        // Right-scrolling stages spawn at the left edge through updateRightBlocks,
                        // and the bricks move right at blockMove.
                        level.tileMove = new Vector2(-0.05f, -0.2f);
                        level.numBricks = 0;
                        level.numNeeded = 140;
                        level.blockMove = 2f;
                        level.com_destroyNum = true;
                        level.shotFrequency = 22;
                        level.diveFrequency = 180;
                        level.diveSpeed = 7;
                        level.shotSpeed = 5.4f;
     
                        posBricks(6, 0, 4);
                        posBricks(5, 5, 9);
                        posBricks(3, 10, 14);
                        posBricks(7, 15, 24);
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border4");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile4");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick4");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 48;
                        level.numNeeded = 4;
                        level.com_destroyNum = false;
                        level.shotFrequency = 25;
                        level.diveFrequency = 195;
                        level.diveSpeed = 7;
                        level.shotSpeed = 5.4f;
      
                        posBricks(6, 0, 6);
                        posBricks(2, 7, 10);
                        posBricks(3, 11, 19);
                        posBricks(7, 20, 28);
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 4;
                        theBoss.maxHealth = 4;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(5, 0);
                    }
                }
                //do level 5
                if (gameState.level == 5)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border5");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile5");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick5");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 96;
                        level.numNeeded = 150;
                        level.com_destroyNum = true;
                        level.shotFrequency = 21;
                        level.diveFrequency = 25;
                        level.diveSpeed = 8;
                        level.shotSpeed = 5.6f;
     
                        // Only 11 slots are overwritten here: one each of types 6, 2, 3, 7 and 4,
                        // and six of type 5. The other 89 of 100 picks give the default 1.
                        posBricks(6, 0, 0);
                        posBricks(2, 3, 3);
                        posBricks(5, 5, 10);
                        posBricks(3, 11, 11);
                        posBricks(7, 15, 15);
                        posBricks(4, 17, 17);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border5");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile5");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick5");
                        level.type = LevelTypes.LT_DOWN;
                        level.blockMove = 0.15f;
                        level.tileMove = new Vector2(0.02f, 1.5f);
                        level.numBricks = 96;
                        level.numNeeded = 160;
                        level.com_destroyNum = true;
                        level.shotFrequency = 21;
                        level.diveFrequency = 25;
                        level.diveSpeed = 8;
                        level.shotSpeed = 5.8f;
     
                        posBricks(6, 0, 0);
                        posBricks(2, 3, 3);
                        posBricks(5, 5, 10);
                        posBricks(3, 11, 11);
                        posBricks(7, 15, 15);
                        posBricks(4, 17, 17);
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border5");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile5");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick5");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 48;
                        level.numNeeded = 5;
                        level.com_destroyNum = false;
                        level.shotFrequency = 21;
                        level.diveFrequency = 20;
                        level.diveSpeed = 8;
                        level.shotSpeed = 5.8f;
     
                        
                        // Only slots 5-10 change, so six percent of picks give type 5.
                        posBricks(5, 5, 10);
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 5;
                        theBoss.maxHealth = 5;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(5, 0);
                    }
                }
                //do level 6
                if (gameState.level == 6)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border6");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile6");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick6");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 112;
                        level.numNeeded = 130;
                        level.com_destroyNum = true;
                        level.shotFrequency = 8;
                        level.diveFrequency = 80;
                        level.diveSpeed = 8;
                        level.shotSpeed = 6;
    
                        posBricks(2, 0, 4);
                        posBricks(3, 25, 26);
                        posBricks(4, 27, 43);
                        posBricks(5, 44, 46);
                        posBricks(6, 47, 48);
                        posBricks(7, 49, 49);
                        posBricks(8, 50, 54);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
    
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border6");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile6");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick6");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 112;
                        level.numNeeded = 180;
                        level.com_destroyNum = true;
                        level.shotFrequency = 12;
                        level.diveFrequency = 90;
                        level.diveSpeed = 8;
                        level.shotSpeed = 6.2f;

                        posBricks(2, 0, 4);
                        posBricks(3, 25, 26);
                        posBricks(4, 27, 47);
                        posBricks(5, 48, 50);
                        posBricks(6, 51, 52);
                        posBricks(8, 53, 68);
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border6");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile6");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick6");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 64;
                        level.numNeeded = 6;
                        level.com_destroyNum = false;
                        level.shotFrequency = 20;
                        level.diveFrequency = 170;
                        level.diveSpeed = 8;
                        level.shotSpeed = 6.2f;
      
                        posBricks(6, 0, 9);
                        posBricks(4, 10, 49);
                        posBricks(8, 50, 64);
                        posBricks(2, 65, 79);
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 6;
                        theBoss.maxHealth = 6;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(5, 0);
                    }
                }
                //do level 7
                if (gameState.level == 7)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
                        
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border7");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile7");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick7");
                        level.type = LevelTypes.LT_RIGHT;
                        level.blockMove = 2f;
                        level.tileMove = new Vector2(-0.1f, 0.4f);
                        level.numBricks = 112;
                        level.numNeeded = 190;
                        level.com_destroyNum = true;
                        // shotFrequency is a one-in-N chance per frame that a random slot is
                        // picked to shoot, so 2 means a pick on about half of all frames.
                        level.shotFrequency = 2;
                        level.diveFrequency = 200;
                        level.diveSpeed = 8;
                        level.shotSpeed = 6.4f;
     
                        posBricks(3, 0, 4);
                        posBricks(6, 5, 9);
                        posBricks(8, 10, 14);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border7");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile7");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick7");
                        level.type = LevelTypes.LT_LEFT;
                        level.blockMove = 3f;
                        level.tileMove = new Vector2(0.1f, 0.4f);
                        level.numBricks = 112;
                        level.numNeeded = 200;
                        level.com_destroyNum = true;
                        level.shotFrequency = 4;
                        level.diveFrequency = 20;
                        level.diveSpeed = 9;
                        level.shotSpeed = 6.6f;
     
                        posBricks(3, 0, 2);
                        posBricks(6, 5, 7);
                        posBricks(8, 10, 12);
                        posBricks(2, 15, 15);
                        posBricks(5, 16, 17);
                        posBricks(7, 18, 18);
                        posBricks(4, 19, 19);
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border7");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile7");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick7");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 64;
                        level.numNeeded = 7;
                        level.com_destroyNum = false;
                        level.shotFrequency = 4;
                        level.diveFrequency = 50;
                        level.diveSpeed = 9;
                        level.shotSpeed = 6.6f;
                        // This boss stage sets no posBricks ranges, so every spawn pick returns
                        // the default 1.
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 7;
                        theBoss.maxHealth = 7;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(5, 0);
                    }
                }
                //do level 8
                if (gameState.level == 8)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border8");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile8");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick8");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 112;
                        level.numNeeded = 210;
                        level.com_destroyNum = true;
                        level.shotFrequency = 18;
                        level.diveFrequency = 160;
                        level.diveSpeed = 9;
                        level.shotSpeed = 6.8f;
    
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 42);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border8");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile8");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick8");
                        level.type = LevelTypes.LT_DOWN;
                        level.tileMove = new Vector2(0.02f, 1.5f);
                        level.blockMove = 0.1f;
                        level.numBricks = 112;
                        level.numNeeded = 220;
                        level.com_destroyNum = true;
                        level.shotFrequency = 18;
                        level.diveFrequency = 160;
                        level.diveSpeed = 9;
                        level.shotSpeed = 7.0f;
    
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 42);
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border8");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile8");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick8");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 48;
                        level.numNeeded = 8;
                        level.com_destroyNum = false;
                        level.shotFrequency = 18;
                        level.diveFrequency = 160;
                        level.diveSpeed = 9;
                        level.shotSpeed = 7.0f;
     
                        posBricks(6, 0, 6);
                        posBricks(2, 7, 10);
                        posBricks(3, 11, 19);
                        posBricks(7, 20, 28);
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 8;
                        theBoss.maxHealth = 8;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(5, 0);
                    }
                }
                //do level 9
                if (gameState.level == 9)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border9");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile9");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick9");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 128;
                        level.numNeeded = 230;
                        level.com_destroyNum = true;
                        level.shotFrequency = 17;
                        level.diveFrequency = 155;
                        level.diveSpeed = 9;
                        level.shotSpeed = 7.2f;
    
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 43);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border9");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status2");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile9");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick9");
                        level.type = LevelTypes.LT_LEFT;
                        level.blockMove = 6f;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 128;
                        // As on level 3 stage 2, this numNeeded is a countdown. com_destroyNum is
                        // not set and so stays false from resetObjects, which means breaking
                        // bricks does not shorten the timer.
                        level.numNeeded = 80;
                        level.shotFrequency = 17;
                        level.diveFrequency = 155;
                        level.diveSpeed = 9;
                        level.shotSpeed = 7.4f;
    
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 45);
                        level.com_timer = true;
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border9");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile9");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick9");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 48;
                        level.numNeeded = 9;
                        level.com_destroyNum = false;
                        level.shotFrequency = 17;
                        level.diveFrequency = 155;
                        level.diveSpeed = 9;
                        level.shotSpeed = 7.4f;
     
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 45);
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 9;
                        theBoss.maxHealth = 9;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(5, 0);
                    }
                }
                //do level 10
                if (gameState.level == 10)
                {
                    if (gameState.stage == 1)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border10");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile10");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick10");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 128;
                        level.numNeeded = 250;
                        level.com_destroyNum = true;
                        level.shotFrequency = 14;
                        level.diveFrequency = 120;
                        level.diveSpeed = 10;
                        level.shotSpeed = 7.6f;
    
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 45);
                    }
                    if (gameState.stage == 2)
                    {
                        goodToGo = true;

                        level.border = Content.Load<Texture2D>("GFX//BORDER//border10");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status1");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile10");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick10");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.1f, 0.2f);
                        level.numBricks = 128;
                        level.numNeeded = 300;
                        level.com_destroyNum = true;
                        level.shotFrequency = 14;
                        level.diveFrequency = 120;
                        level.diveSpeed = 10;
                        level.shotSpeed = 7.8f;

                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 45); 
                    }
                    if (gameState.stage == 3)
                    {
                        goodToGo = true;
     
                        level.border = Content.Load<Texture2D>("GFX//BORDER//border10");
                        level.status = Content.Load<Texture2D>("GFX//BORDER//status3");
                        level.backTiles = Content.Load<Texture2D>("GFX//BACK//backTile10");
                        level.sbrick = Content.Load<Texture2D>("GFX//STDBRICK//sbrick10");
                        level.type = LevelTypes.LT_KEEPNUM;
                        level.tileMove = new Vector2(0.05f, 0.2f);
                        level.numBricks = 64;
                        level.numNeeded = 10;
                        level.com_destroyNum = false;
                        level.shotFrequency = 13;
                        level.diveFrequency = 110;
                        level.diveSpeed = 10;
                        level.shotSpeed = 7.8f;
     
                        posBricks(2, 0, 7);
                        posBricks(3, 8, 16);
                        posBricks(4, 17, 20);
                        posBricks(5, 21, 29);
                        posBricks(6, 30, 32);
                        posBricks(7, 33, 40);
                        posBricks(8, 41, 45); 
                        level.bossLevel = true;
                        theBoss.alive = true;
                        theBoss.sprite = Content.Load<Texture2D>("GFX//BOSS//bossBlock2");
                        theBoss.health = 10;
                        theBoss.maxHealth = 10;
                        theBoss.position = new Vector2(128, 104);
                        theBoss.velocity = new Vector2(5, 0);
                    }
                }

                 // No match means the level number ran past 10 after the last boss, so the
                 // congratulations screen follows.
                 if (!goodToGo)
                 {
                    gameState.gameSection = gcon.GS_LASTLEVEL;
                 }
                 // For a matched stage, gameplay music is set to repeat at 0.6 volume; the
                 // pre-level A press starts it later.
                 if (goodToGo)
                 {
                    MediaPlayer.IsRepeating = true;
                    MediaPlayer.Volume = 0.6f;
                    gameState.gameSection = gcon.GS_PRELEVEL;
                 }
            }
        }

        /// <summary>
        /// Update game for ARCADE mode.
        /// </summary>
        public void updateArcadeMode()
        {
            // Order matters here. ballCount is zeroed and recounted before collisions use it as
            // the score multiplier. Collisions run against last frame's positions before anything
            // moves. Live bricks are counted before the spawners compare against numBricks. The
            // level-end check comes after movement, so a retreat ends on the frame the last brick
            // leaves.
            ballCount = 0;
            // The shield runs before bat collisions, so bricks and shots that overlap both are
            // removed by the shield first.
            updateShieldCollisons();
            updateCountBalls();
            updateBallCollisons();
            updateBatCollisions();
            updateCountLiveBricks();
            // While retreating, no new bricks appear and the stage timer stops, so the remaining
            // bricks can drain away.
            if (!retreating)
            {
                if (level.type == LevelTypes.LT_KEEPNUM)
                {
                    updateNewBricksKeepNum();
                }
                if (level.type == LevelTypes.LT_LEFT)
                {
                    updateLeftBlocks();
                }
                if (level.type == LevelTypes.LT_DOWN)
                {
                    updateDownBricks();
                }
                if (level.type == LevelTypes.LT_RIGHT)
                {
                    updateRightBlocks();
                }
                if (level.com_timer)
                {
                    updateTimer();
                }
            }
            updateBackTiles();
            updatePlayer();
            updateBalls();
            updateBricks();
            updateBullets();
            updateLightning();
            updateBoss();
            updatePowerUp();
            updateDebris();
            // Level end is checked before player death in the same frame and each one sets the
            // section, so if both trigger, the later death check wins.
            updateCheckLevelEnd();
            updateCheckPlayerAlive();
            updateWeather();
        }

        /// <summary>
        /// Update game for SURVIVAL mode.
        /// </summary>
        public void updateSurvival()
        {
            // Same frame order as arcade but without boss, retreat or level-type handling. Bricks
            // always refill to level.numBricks, and updateCheckSurvival raises difficulty instead
            // of checking a goal.
            ballCount = 0;
            updateShieldCollisons();
            updateCountBalls();
            updateBallCollisons();
            updateBatCollisions();
            updateCountLiveBricks();
            updateNewBricksKeepNum();
            updateBackTiles();
            updatePlayer();
            updateBalls();
            updateBricks();
            updateBullets();
            updateLightning();
            updatePowerUp();
            updateDebris();
            // No level-end check runs, so survival ends only when player one's health runs out.
            updateCheckSurvival();
            updateCheckPlayerAlive();
            updateWeather();
        }

        /// <summary>
        /// Update game for VERSUS mode.
        /// </summary>
        public void updateVersus()
        {
            // Versus skips the shield pass. Both bats get collision and movement passes, and the
            // end check is updateCheckPlayersAlive, which ends the game as soon as either bat
            // reaches 0.
            ballCount = 0;
            updateCountBalls();
            updateBallCollisons();
            updateBatCollisions();
            updateBatCollisions2();
            updateCountLiveBricks();
            updateNewBricksKeepNum();
            updateBackTiles();
            updatePlayer();
            updatePlayer2();
            updateBalls();
            updateBricks();
            updateBullets();
            updateLightning();
            updatePowerUp();
            updateDebris();
            updateCheckVersus();
            updateCheckPlayersAlive();
            updateWeather();
        }

        /// <summary>
        /// Update colisions with shield player has.
        /// </summary>
        public void updateShieldCollisons()
        {
            // Active only while player one holds the shield power-up and it has frames left.
            if (thePlayer.powerUp == PowerUp.POW_SHIELD && thePlayer.pCount > 0)
            {
                // The shield band covers the play width, x 128-1152, and y 576-648, the 72 pixels
                // just above the bat line.
                Rectangle shield = new Rectangle(128, 576, 1024, 72);
                foreach (Brick brick in bricks)
                {
                    if (brick.alive)
                    {
                        if (shield.Intersects(brick.hitBox()))
                        {
                            brick.alive = false;
                            // Bricks broken by the shield burst into debris but give no score and
                            // do not reduce numNeeded.
                            updateShrapnel(brick);
                        }
                    }
                }
                foreach (BadBullet b in eBullets)
                {
                    if (b.alive)
                    {
                        if (shield.Intersects(b.hitBox()))
                        {
                            b.alive = false;
                        }
                    }
                }
            }
        }
 
        /// <summary>
        /// Update debris for when blocks get destroyed.
        /// </summary>
        public void updateDebris()
        {
            foreach (Debris debry in debris)
            {
                if (debry.alive)
                {
                    // Each fragment moves, then gains 0.4 downward speed per frame. A piece
                    // launched at -4 rises for 10 frames before falling, and is freed once it is
                    // below the screen.
                    debry.position += debry.velocity;
                    debry.velocity.Y += 0.4f;
                    if (debry.position.Y > 720)
                    {
                        debry.alive = false;
                    }
                }
            }
        }

        /// <summary>
        /// Update weather effects on a level.
        /// </summary>
        public void updateWeather()
        {
            if (level.raining)
            {
                for (int a = 0; a < numWeatherBits; a++)
                {
                    // Rain falls diagonally, 9 pixels left and 9 down per frame.
                    weatherBit[a] += new Vector2(-9, 9);
                    if (weatherBit[a].X < 0 || weatherBit[a].Y > 720)
                    {
                        // A drop that leaves the left or bottom edge respawns at x 1 to 2000,
                        // often off the right side, and up to 99 pixels above the top, so drops
                        // drift in from the upper right.
                        weatherBit[a] = new Vector2(random.Next(2000) + 1, 0 - random.Next(100));
                    }
                }
            }
            
        }

        /// <summary>
        /// If player is dead update to stop game and well, display game over screen.
        /// </summary>
        public void updateCheckPlayerAlive()
        {
            if (thePlayer.health <= 0)
            {
                // Stops gameplay music and starts the dying curtains from width 0; Update advances
                // goCount from here.
                MediaPlayer.Stop();

                // goCount must start at 0 here because Update switches to game over once it
                // reaches 639.
                goCount = 0;
                gameState.gameSection = gcon.GS_DYING;
            }
        }

        /// <summary>
        /// If player is dead update to stop game and well, display game over screen.
        /// </summary>
        public void updateCheckPlayersAlive()
        {
            // Versus goes straight to game over without the curtains. drawGameOver decides the
            // winner from player one's health, so if both bats reach 0 in the same frame, player
            // two is shown as the winner.
            if (thePlayer.health <= 0)
            {
                MediaPlayer.Stop();
                gameState.gameSection = gcon.GS_GAMEOVER;
            }
            if (otherPlayer.health <= 0)
            {
                MediaPlayer.Stop();
                gameState.gameSection = gcon.GS_GAMEOVER;
            }
        }
 
        /// <summary>
        /// Update power up for bat.
        /// </summary>
        public void updatePowerUp()
        {
            // A falling capsule moves at its velocity and is taken out of play once past the
            // bottom, which starts a 1000-frame wait. Collecting it in a bat collision starts the
            // same wait.
            if (powerUp.active)
            {
                powerUp.position += powerUp.velocity;
                if (powerUp.position.Y > 720)
                {
                    powerUp.active = false;
                    powerUp.countDown = 1000;
                }
            }
            // Checked after the active block, so a capsule missed this frame begins its countdown
            // in the same frame.
            if (!powerUp.active)
            {
                powerUp.countDown--;
                if (powerUp.countDown <= 0)
                {
                    // Respawn x is random from 128 to 1151 minus the capsule width, which keeps it
                    // inside the play area, and it falls at 3 pixels per frame.
                    powerUp.position = new Vector2(random.Next(1024 - powerUp.sprite.Width) + 128, 0);
                    powerUp.velocity = new Vector2(0, 3);
                    int P;
                    // In both tables resetObjects builds, slots 75-99 hold type 1. Drawing only
                    // from 0-74 at full health means a full-health player one never gets that
                    // drop, while at 80 health a draw from 0-99 can return it.
                    if (thePlayer.health < 100)
                    {
                        P = random.Next(100);
                    }
                    else
                    {
                        P = random.Next(75);
                    }
                    powerUp.type = powChoice[P];
                    powerUp.active = true;
                }
            }
        }

        /// <summary>
        /// Update lightning shock effect on blocks.
        /// </summary>
        public void updateLightning()
        {
            foreach (Lightning storm in lightning)
            {
                if (storm.active)
                {
                    // A bolt spawned with life 10 is switched off on the call that takes life to
                    // -1, the eleventh call.
                    storm.life--;
                    if (storm.life < 0)
                    {
                        storm.active = false;
                    }
                    // aCount cycles 0 to 5; drawLightning shows the first image for 0-2 and the
                    // second for 3-5.
                    storm.aCount++;
                    if (storm.aCount > 5)
                    {
                        storm.aCount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Update main game timer for timed levels.
        /// </summary>
        public void updateTimer()
        {
            // One unit of numNeeded per 60 frames (minCount runs 59 down to -1), a second at the
            // 60 fps fixed step.
            level.minCount--;
            // resetObjects sets minCount to 0, so the first call already drops it below 0 and
            // removes one unit. After that, one unit goes every 60 frames.
            if (level.minCount < 0)
            {
                level.minCount = 59;
                level.numNeeded--;
            }
        }

        /// <summary>
        /// Update the boss logic.
        /// </summary>
        public void updateBoss()
        {
            // Boss movement runs only on stage 3 of levels 1 to 10; levels 4 to 10 share the
            // 5-pixel pattern.
            if (gameState.level == 1 && gameState.stage == 3)
            {
                updateBoss1();
            }
            if (gameState.level == 2 && gameState.stage == 3)
            {
                updateBoss2();
            }
            if (gameState.level == 3 && gameState.stage == 3)
            {
                updateBoss3();
            }
            if (gameState.level == 4 && gameState.stage == 3)
            {
                updateBoss4();
            }
            if (gameState.level == 5 && gameState.stage == 3)
            {
                updateBoss4();
            }
            if (gameState.level == 6 && gameState.stage == 3)
            {
                updateBoss4();
            }
            if (gameState.level == 7 && gameState.stage == 3)
            {
                updateBoss4();
            }
            if (gameState.level == 8 && gameState.stage == 3)
            {
                updateBoss4();
            }
            if (gameState.level == 9 && gameState.stage == 3)
            {
                updateBoss4();
            }
            if (gameState.level == 10 && gameState.stage == 3)
            {
                updateBoss4();
            }
        }

        /// <summary>
        /// Update boss movement 1.
        /// </summary>
        public void updateBoss1()
        {
            // Moves the boss and bounces it off the sides of the play area, restoring a speed of 3
            // pointing away from the wall. A ball hit in colBallToBrick also flips its direction
            // between walls.
            theBoss.position += theBoss.velocity;
            if (theBoss.position.X < 128)
            {
                theBoss.position.X = 128;
                theBoss.velocity.X = 3;
            }
            // The right limit keeps the whole sprite inside the play area, which ends at x 1152.
            if (theBoss.position.X > 1152 - theBoss.sprite.Width)
            {
                theBoss.position.X = 1152 - theBoss.sprite.Width;
                theBoss.velocity.X = -3;
            }
        }

        /// <summary>
        /// Update boss movement 2.
        /// </summary>
        public void updateBoss2()
        {
            // Same bounce as updateBoss1, at speed 2.
            theBoss.position += theBoss.velocity;
            if (theBoss.position.X < 128)
            {
                theBoss.position.X = 128;
                theBoss.velocity.X = 2;
            }
            if (theBoss.position.X > 1152 - theBoss.sprite.Width)
            {
                theBoss.position.X = 1152 - theBoss.sprite.Width;
                theBoss.velocity.X = -2;
            }
        }

        /// <summary>
        /// Update boss movement 3.
        /// </summary>
        public void updateBoss3()
        {
            // Same bounce as updateBoss1, at speed 4.
            theBoss.position += theBoss.velocity;
            if (theBoss.position.X < 128)
            {
                theBoss.position.X = 128;
                theBoss.velocity.X = 4;
            }
            if (theBoss.position.X > 1152 - theBoss.sprite.Width)
            {
                theBoss.position.X = 1152 - theBoss.sprite.Width;
                theBoss.velocity.X = -4;
            }
        }

        /// <summary>
        /// Update boss movement 4.
        /// </summary>
        public void updateBoss4()
        {
            // Same bounce as updateBoss1 at speed 5, used for every boss from level 4 on.
            theBoss.position += theBoss.velocity;
            if (theBoss.position.X < 128)
            {
                theBoss.position.X = 128;
                theBoss.velocity.X = 5;
            }
            if (theBoss.position.X > 1152 - theBoss.sprite.Width)
            {
                theBoss.position.X = 1152 - theBoss.sprite.Width;
                theBoss.velocity.X = -5;
            }
        }

        /// <summary>
        /// Update survival mode.
        /// </summary>
        public void updateCheckSurvival()
        {
            // Survival gets harder every 500 frames; screenCount counts the frames between steps.
            gameState.screenCount--;
            if (gameState.screenCount <= 0)
            {
                gameState.screenCount = 500;
                // stage counts steps for the status display. level only alternates between 0 and
                // 1, so the shot rate tightens on every second step, once per 1000 frames.
                gameState.stage++;
                gameState.level++;
                level.numBricks += 2;
                if (gameState.level == 2)
                {
                    gameState.level = 0;
                    level.shotFrequency -= 1;
                }
                // Shot and dive frequencies are one-in-N chances, floored at 1, which means every
                // frame.
                if (level.shotFrequency < 1) level.shotFrequency = 1;
                level.diveFrequency -= 3;
                if (level.diveFrequency < 1) level.diveFrequency = 1;
                level.diveSpeed += 0.1f;
                level.shotSpeed += 0.1f;
                // Each step turns one more brickChoice slot, from the front, into a random type
                // from 2 to 8. The first step (stage 2) sets slot 0, stage 101 sets slot 99, and
                // the guard stops writes after that.
                if (gameState.stage - 2 < brickChoice.Length)
                {
                    brickChoice[gameState.stage - 2] = random.Next(7) + 2;
                }
            }
        }

        /// <summary>
        /// Update logic and speed of VERSUS mode.
        /// </summary>
        public void updateCheckVersus()
        {
            // Versus speeds up every 250 frames after the first 500.
            gameState.screenCount--;
            if (gameState.screenCount <= 0)
            {
                gameState.screenCount = 250;

                // Adds one live brick to the target, up to the pool size of 200.
                if (level.numBricks < 200)
                {
                    level.numBricks++;

                    // Rebuilds the spawn table on each step: slots 0-29 get a random type from 1
                    // to 8 and slots 30-99 get 1, so at least 70% of picks give type 1.
                    for (int ff = 0; ff < 100; ff++)
                    {
                        if (ff < 30)
                        {
                            brickChoice[ff] = random.Next(8) + 1;
                        }
                        if (ff > 29)
                        {
                            brickChoice[ff] = 1;
                        }
                    }
                }
            }
        }
 
        /// <summary>
        /// Check to see if the level is over for the arcade mode.
        /// </summary>
        public void updateCheckLevelEnd()
        {
            // Goal checks run only until a retreat begins.
            if (!retreating)
            {
                // Brick-goal stages finish when numNeeded drops below 1, and so do boss stages,
                // which count hits in the same field. Timed stages wait for -1, so the counter
                // shows 0 for one full 60-frame unit first.
                if (level.com_destroyNum)
                {
                    if (level.numNeeded < 1)
                    {
                        retreating = true;
                    }
                }
                if (level.bossLevel)
                {
                    if (level.numNeeded < 1)
                    {
                        retreating = true;
                    }
                }
                if (level.com_timer)
                {
                    if (level.numNeeded < 0)
                    {
                        retreating = true;
                    }
                }
            }
            // During a retreat the level completes only when updateCountLiveBricks found no live
            // bricks this frame; updateBricks sends them upward and kills them above y 60.
            if (retreating)
            {
                if (activeBricks < 1)
                {
                    MediaPlayer.Stop();
                    gameState.gameSection = gcon.GS_LEVELCOMPLETE;
                }
            }
        }

        /// <summary>
        /// Update number in play balls.
        /// </summary>
        public void updateCountBalls()
        {
            // Adds to ballCount rather than setting it, so each mode update must zero it first.
            foreach (Ball ball in balls)
            {
                if (ball.active)
                {
                    ballCount++;
                }
            }
        }
 
        /// <summary>
        /// Update enemy bullets position etc.
        /// </summary>
        public void updateBullets()
        {
            // faCounter cycles 0..9 and selects the bullet frame in drawBullets.
            faCounter++;
            if (faCounter > 9)
            {
                faCounter = 0;
            }
            foreach (BadBullet bullet in eBullets)
            {
                if (bullet.alive == true)
                {
                    bullet.position += bullet.velocity;
                    // Only the bottom edge ends a shot; angled triple-fire shots keep moving
                    // sideways until they fall below y 720.
                    if (bullet.position.Y > 720)
                    {
                        bullet.alive = false;
                    }
                }
            }
        }
 
        /// <summary>
        /// Check to see if things hit the bat.
        /// </summary>
        public void updateBatCollisions()
        {
            // A brick touching the bat is destroyed and deals its damage value, with no debris or
            // score. beenHit starts 15 frames of rumble and the hit look in drawPlayer.
            foreach (Brick brick in bricks)
            {
                if (brick.alive == true)
                {
                    if (brick.hitBox().Intersects(thePlayer.hitBox()))
                    {
                        brick.alive = false;
                        thePlayer.health -= brick.damage;
                        thePlayer.beenHit = 15;
                        playSfx(2);
                    }
                }
            }
            // An active bolt takes 1 health on every frame it overlaps the bat unless the shield
            // is running. A bolt lasts about ten frames, so a bat left under one loses around 10
            // to 11 health.
            foreach (Lightning ltg in lightning)
            {
                if (ltg.active)
                {
                    if (ltg.hitBox().Intersects(thePlayer.hitBox()))
                    {
                        if (thePlayer.powerUp != PowerUp.POW_SHIELD || thePlayer.pCount <= 0)
                        {
                            thePlayer.health -= 1;
                            thePlayer.beenHit = 15;
                        }
                    }
                }
            }
            // Shots deal their damage, which is 10 for every shot created in this class.
            foreach (BadBullet bullet in eBullets)
            {
                if (bullet.alive == true)
                {
                    if (bullet.hitBox().Intersects(thePlayer.hitBox()))
                    {
                        bullet.alive = false;
                        thePlayer.health -= bullet.damage;
                        thePlayer.beenHit = 15;
                        playSfx(2);
                    }
                }
            }
            // Catching the capsule applies it to player one and starts the 1000-frame respawn
            // wait.
            if (powerUp.active)
            {
                if (powerUp.hitBox().Intersects(thePlayer.hitBox()))
                {
                    updateGainPower(powerUp.type);
                    powerUp.active = false;
                    powerUp.countDown = 1000;
                }
            }
        }

        /// <summary>
        /// Check to see if things hit the second bat.
        /// </summary>
        public void updateBatCollisions2()
        {
            // Same checks against player two's bat. Lightning here has no shield exception, and
            // pickups go through updateGainPower2.
            foreach (Brick brick in bricks)
            {
                if (brick.alive == true)
                {
                    if (brick.hitBox().Intersects(otherPlayer.hitBox()))
                    {
                        brick.alive = false;
                        otherPlayer.health -= brick.damage;
                        otherPlayer.beenHit = 15;
                        playSfx(2);
                    }
                }
            }
            foreach (Lightning ltg in lightning)
            {
                if (ltg.active)
                {
                    if (ltg.hitBox().Intersects(otherPlayer.hitBox()))
                    {
                        otherPlayer.health -= 1;
                        otherPlayer.beenHit = 15;
                    }
                }
            }
            foreach (BadBullet bullet in eBullets)
            {
                if (bullet.alive == true)
                {
                    if (bullet.hitBox().Intersects(otherPlayer.hitBox()))
                    {
                        bullet.alive = false;
                        otherPlayer.health -= bullet.damage;
                        otherPlayer.beenHit = 15;
                        playSfx(2);
                    }
                }
            }
            if (powerUp.active)
            {
                if (powerUp.hitBox().Intersects(otherPlayer.hitBox()))
                {
                    updateGainPower2(powerUp.type);
                    powerUp.active = false;
                    powerUp.countDown = 1000;
                }
            }
        }
 
        /// <summary>
        /// Update the effects of a new power-up the player has got.
        /// </summary>
        /// <param name="pType"></param>
        public void updateGainPower(int pType)
        {
            // Effect 4 is the pick-up sound.
            playSfx(4);

            // Timed power-ups replace whatever player one held and set pCount to the frames they
            // last: 600 for 3-way, 700 for magnet, 500 for rapid, 600 for shield and 120 for
            // superball. updatePlayer counts it down and clears the power-up at 0.
            if (pType == PowerUp.POW_3WAY)
            {
                thePlayer.powerUp = PowerUp.POW_3WAY;
                thePlayer.pCount = 600;
            }
            // Health adds 10, capped at 100, and leaves any running power-up alone.
            if (pType == PowerUp.POW_HEALTH)
            {
                thePlayer.health += 10;
                if (thePlayer.health > 100)
                {
                    thePlayer.health = 100;
                }
            }
            if (pType == PowerUp.POW_MAGNET)
            {
                thePlayer.powerUp = PowerUp.POW_MAGNET;
                thePlayer.pCount = 700;
            }
            if (pType == PowerUp.POW_RAPID)
            {
                thePlayer.powerUp = PowerUp.POW_RAPID;
                thePlayer.pCount = 500;
            }
            if (pType == PowerUp.POW_SHIELD)
            {
                thePlayer.powerUp = PowerUp.POW_SHIELD;
                thePlayer.pCount = 600;
            }
            if (pType == PowerUp.POW_SUPERBALL)
            {
                thePlayer.powerUp = PowerUp.POW_SUPERBALL;
                thePlayer.pCount = 120;
            }
        }

        /// <summary>
        /// Update the effects of a new power-up on the second player has got.
        /// </summary>
        /// <param name="pType"></param>
        public void updateGainPower2(int pType)
        {
            // Player two's version covers only 3-way, health, magnet and rapid; any other type
            // plays the sound and has no other effect.
            playSfx(4);

            if (pType == PowerUp.POW_3WAY)
            {
                otherPlayer.powerUp = PowerUp.POW_3WAY;
                otherPlayer.pCount = 600;
            }
            if (pType == PowerUp.POW_HEALTH)
            {
                otherPlayer.health += 10;
                if (otherPlayer.health > 100)
                {
                    otherPlayer.health = 100;
                }
            }
            if (pType == PowerUp.POW_MAGNET)
            {
                otherPlayer.powerUp = PowerUp.POW_MAGNET;
                otherPlayer.pCount = 700;
            }
            if (pType == PowerUp.POW_RAPID)
            {
                otherPlayer.powerUp = PowerUp.POW_RAPID;
                otherPlayer.pCount = 500;
            }
        }
 
        /// <summary>
        /// Update bricks.
        /// </summary>
        public void updateBricks()
        {
            // bMove is set when downward drift owes a whole pixel this frame.
            bool bMove = false;
            // Downward drift is skipped on the pre-level screen, so the legend stays put.
            if (level.type == LevelTypes.LT_DOWN && gameState.gameSection != gcon.GS_PRELEVEL)
            {
                downCount += level.blockMove;
                // Keeps the fractional remainder. With blockMove 0.15, downCount passes 1 on the
                // 7th frame (1.05) and keeps 0.05, so the board drops about one pixel every 6.7
                // frames.
                if (downCount > 1)
                {
                    downCount -= 1;
                    bMove = true;
                }
            }
            foreach (Brick brick in bricks)
            {
                if (brick.alive)
                {
                    // Each brick keeps its own velocity: zero for resting bricks, sideways on
                    // scrolling levels, downward for divers, and -3 during a retreat.
                    brick.position += brick.velocity;

                    // Only bricks whose vertical speed is below 1 take the extra pixel, so divers
                    // are left on their own path.
                    if (bMove && brick.velocity.Y < 1)
                    {
                        brick.position.Y += 1;
                    }

                    // Flashy bricks pick a new texture region every frame, which makes them
                    // flicker.
                    if (brick.flashy)
                    {
                        brick.tileX = random.Next(200);
                        brick.tileY = random.Next(200);
                    }

                    // handle eye blinking
                    if (brick.blink > 0)
                    {
                        brick.blink--;
                        if (brick.blink <= 0)
                        {
                            brick.tilBlink = random.Next(121) + 60;
                        }
                    }

                    // Eye blink cycle: while blink is above 0 it counts down and drawEye hides the
                    // eyes. When it ends, the eyes stay open for 60-180 frames (tilBlink) and then
                    // close for 5-15 frames.
                    if (brick.blink <= 0)
                    {
                        brick.tilBlink--;
                        if (brick.tilBlink <= 0)
                        {
                            brick.blink = random.Next(11) + 5;
                        }
                    }

                    // A brick whose top reaches y 647 is removed.
                    if (brick.position.Y >= 720 - 73)
                    {
                        brick.alive = false;
                    }
                    
                    //for left to right thingey
                    if (level.type == LevelTypes.LT_LEFT && brick.position.X <= 64)
                    {
                        // Left-moving bricks that reach x 64 wrap to the right edge one 32-pixel
                        // row lower; a brick at x 63 comes back at 1215. Right-moving bricks
                        // mirror this below.
                        brick.position.X += 1152;
                        brick.position.Y += 32;
                    }
                    //for left to right thingey
                    if (level.type == LevelTypes.LT_RIGHT && brick.position.X >= 1216)
                    {
                        brick.position.X -= 1152;
                        brick.position.Y += 32;
                    }
                    // During a retreat every live brick climbs 3 pixels per frame and is removed
                    // above y 60.
                    if (retreating)
                    {
                        brick.velocity.Y = -3;
                        if (brick.position.Y < 60)
                        {
                            brick.alive = false;
                        }
                    }
                }
            }
            // The frozen legend bricks on the pre-level screen neither dive nor shoot.
            if (gameState.gameSection == gcon.GS_PRELEVEL) return;
            //perform tile diving
            int rr = random.Next(level.diveFrequency) + 1;
            // Each frame there is a 1 in diveFrequency chance to pick a random slot of the 200.
            // The dive happens only if that slot holds a live standard brick, so the real rate
            // falls as the board empties. With diveFrequency 195 and half the slots holding live
            // standard bricks, a dive starts about every 390 frames.
            if (rr == 1)
            {
                rr = random.Next(200);
                if (bricks[rr].alive)
                {
                    if (bricks[rr].bType == Brick.B_STANDARD)
                    {
                        bricks[rr].velocity = new Vector2(0, level.diveSpeed);
                        // A diving brick loses its flag1, which the shooting check below requires,
                        // so it no longer fires.
                        bricks[rr].flag1 = false;
                    }
                }
            }
            //perform tile shooting
            rr = random.Next(level.shotFrequency) + 1;
            // Shooting uses the same one-in-N pick, with shotFrequency.
            if (rr == 1)
            {
                rr = random.Next(200);
                if (bricks[rr].alive)
                {
                    if (bricks[rr].bType == Brick.B_STANDARD)
                    {
                        if (bricks[rr].flag1)
                        {
                            bool cc = false;
                            // Fires from the first free slot in the bullet pool; cc stops the loop
                            // from claiming more than one.
                            foreach (BadBullet bullet in eBullets)
                            {
                                if ((bullet.alive == false) && cc == false)
                                {
                                    bullet.alive = true;
                                    // The shot starts 23 pixels right of and 16 below the brick's
                                    // top-left corner and falls straight down at shotSpeed.
                                    bullet.position = bricks[rr].position + new Vector2(23, 16);
                                    bullet.velocity = new Vector2(0, level.shotSpeed);
                                    bullet.damage = 10;
                                    cc = true;
                                }
                            }

                        }
                    }
                }
            }
        }
 
        /// <summary>
        /// Update collisions between balls and stuff.
        /// </summary>
        public void updateBallCollisons()
        {
            // Ball-brick runs before ball-bat, so brick bounces are settled first; the second bat
            // is tested only in versus.
            colBallToBrick();
            colBallToBat();

            if (gameState.gameType == gcon.GT_VERSUS)
            {
                colBallToBat2();
            }
        }

        /// <summary>
        /// Update chunks of debris as a block is destroyed.
        /// </summary>
        /// <param name="b"></param>
        public void updateShrapnel(Brick b)
        {
            // Splits the 64x32 brick into a 4x2 grid of 16-pixel pieces. Each piece gets its
            // source offset within the brick, its screen position and a launch velocity: the top
            // row goes up at 4 and the bottom row at 2, and columns are spread sideways at -2, -1,
            // 1 and 2. Each piece keeps the brick's type for drawing.
            debris[dCounter].makeShrapnel(0, 0, b.position, new Vector2(-2, -4), b.bType);
            dCounter++;
 
            debris[dCounter].makeShrapnel(16, 0, b.position + new Vector2(16, 0), new Vector2(-1, -4), b.bType);
            dCounter++;
 
            debris[dCounter].makeShrapnel(32, 0, b.position + new Vector2(32, 0), new Vector2(1, -4), b.bType);
            dCounter++;
 
            debris[dCounter].makeShrapnel(48, 0, b.position + new Vector2(48, 0), new Vector2(2, -4), b.bType);
            dCounter++;
 
            debris[dCounter].makeShrapnel(0, 16, b.position + new Vector2(0, 16), new Vector2(-2, -2), b.bType);
            dCounter++;
 
            debris[dCounter].makeShrapnel(16, 16, b.position + new Vector2(16, 16), new Vector2(-1, -2), b.bType);
            dCounter++;
 
            debris[dCounter].makeShrapnel(32, 16, b.position + new Vector2(32, 16), new Vector2(1, -2), b.bType);
            dCounter++;
 
            debris[dCounter].makeShrapnel(48, 16, b.position + new Vector2(48, 16), new Vector2(2, -2), b.bType);
            dCounter++;
 
            // Checked once after all eight writes, which is why the counter wraps only after
            // passing 280: starting at 280, the batch writes 280 to 287 and then resets to 0.
            if (dCounter > 280)
            {
                dCounter = 0;
            }
        }

        /// <summary>
        /// Check for ball impacting bricks.
        /// </summary>
        public void colBallToBrick()
        {
            // For each ball, the four flags record which edges of anything hit this frame the ball
            // straddles. They are combined after all bricks and the boss have been tested, so
            // touching several bricks still gives one bounce per axis.
            bool hitLeft = false, hitRight = false, hitTop = false, hitBottom = false;
            float ballLeft, ballRight, ballTop, ballBottom,
                  brickLeft, brickRight, brickTop, brickBottom;
 
            foreach (Ball b in balls)
            {
                if (b.active)
                {
                    hitLeft = false; 
                    hitRight = false; 
                    hitTop = false; 
                    hitBottom = false;
                    foreach (Brick brick in bricks)
                    {
                        if (brick.alive == true)
                        {
                            // Overlap is tested on hit boxes. The side flags compare the ball
                            // sprite's bounds against the brick's fixed 64x32 rectangle.
                            if (brick.hitBox().Intersects(b.hitBox()))
                            {
                                ballLeft = b.position.X; 
                                ballRight = b.position.X + b.sprite.Width;
                                ballTop = b.position.Y; 
                                ballBottom = b.position.Y + b.sprite.Height;

                                brickLeft = brick.position.X; 
                                brickRight = brick.position.X + 64;
                                brickTop = brick.position.Y; 
                                brickBottom = brick.position.Y + 32;
 
                                // Each flag records a brick edge the ball straddles. Brick size is
                                // fixed at 64x32.
                                if (ballLeft <= brickLeft && ballRight >= brickLeft)
                                {
                                    hitLeft = true;
                                }
                                if (ballLeft <= brickRight && ballRight >= brickRight)
                                {
                                    hitRight = true;
                                }
                                if (ballTop <= brickTop && ballBottom >= brickTop)
                                {
                                    hitTop = true;
                                }
                                if (ballTop <= brickBottom && ballBottom >= brickBottom)
                                {
                                    hitBottom = true;
                                }
 
                                // Health drops by one per hit; during superball any hit destroys
                                // the brick outright.
                                brick.health--;
                                if (brick.health < 1 || (thePlayer.powerUp == PowerUp.POW_SUPERBALL && thePlayer.pCount > 0))
                                {
                                    brick.alive = false;
                                    playSfx(3);
                                    updateShrapnel(brick);
                                    // Only stages with a brick goal count breaks.
                                    if (level.com_destroyNum) level.numNeeded--;
                                    // Score is the brick's points times the number of balls in
                                    // play, so a brick worth 10 hit while 3 balls are active adds
                                    // 30.
                                    thePlayer.score += (brick.points * ballCount);
                                    // Fire bricks release one shot from their position, falling 1
                                    // pixel per frame faster than normal shots.
                                    if (brick.bType == Brick.B_FIRE)
                                    {
                                        bool cc = false;
                                        foreach (BadBullet bullet in eBullets)
                                        {
                                            if ((bullet.alive == false) && cc == false)
                                            {
                                                bullet.alive = true;
                                                bullet.position = brick.position + new Vector2(23, 16);
                                                bullet.velocity = new Vector2(0, level.shotSpeed + 1);
                                                bullet.damage = 10;
                                                cc = true;
                                            }
                                        }
                                    }
                                    if (brick.bType == Brick.B_LIGHT)
                                    {
                                        // lightCount moves forward before use, wrapping from 29 to
                                        // 0. The bolt appears 16 pixels in from the brick's
                                        // top-left corner with life 10.
                                        lightCount++;
                                        if (lightCount > 29)
                                        {
                                            lightCount = 0;
                                        }
                                        lightning[lightCount].active = true;
                                        lightning[lightCount].life = 10;
                                        lightning[lightCount].position = brick.position + new Vector2(16, 16);
                                        lightning[lightCount].aCount = 0;
                                    }
                                    // Triple fire takes up to three free bullet slots in pool
                                    // order: num 1 goes left at half shotSpeed, num 2 straight
                                    // down and num 3 right. With shotSpeed 5 the shots move at
                                    // (-2.5, 6), (0, 6) and (2.5, 6). If fewer slots are free,
                                    // fewer shots appear.
                                    if (brick.bType == Brick.B_3FIRE)
                                    {
                                        int num = 1;
                                        foreach (BadBullet bullet in eBullets)
                                        {
                                            if ((bullet.alive == false) && num < 4)
                                            {
                                                bullet.alive = true;
                                                bullet.position = brick.position + new Vector2(23, 16);
                                                bullet.velocity = new Vector2(0, level.shotSpeed + 1);
                                                if (num == 1) bullet.velocity.X = -level.shotSpeed / 2;
                                                if (num == 3) bullet.velocity.X = level.shotSpeed / 2;
                                                bullet.damage = 10;
                                                num++;
                                            }
                                        }
                                    }
                                    // Breaking one diver sends every live diver on the board down
                                    // at diveSpeed.
                                    if (brick.bType == Brick.B_DIVER)
                                    {
                                        foreach (Brick bryck in bricks)
                                        {
                                            if (bryck.alive && bryck.bType == Brick.B_DIVER)
                                            {
                                                bryck.velocity = new Vector2(0, level.diveSpeed);
                                            }
                                        }
                                    }
                                    // A shaker drops every live brick whose hit box meets the area
                                    // returned by its shakerBoom.
                                    if (brick.bType == Brick.B_SHAKER)
                                    {
                                        foreach (Brick bryck in bricks)
                                        {
                                            if (bryck.alive)
                                            {
                                                if (bryck.hitBox().Intersects(brick.shakerBoom()))
                                                {
                                                    bryck.velocity = new Vector2(0, level.diveSpeed);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // ball hits BOSS!
                    if (theBoss.alive)
                    {
                        // The boss is tested like a brick but with a 128x64 body. Every hit scores
                        // 1000 and takes one from numNeeded whatever com_destroyNum says.
                        if (theBoss.hitBox().Intersects(b.hitBox()))
                        {
                            ballLeft = b.position.X;
                            ballRight = b.position.X + b.sprite.Width;
                            ballTop = b.position.Y;
                            ballBottom = b.position.Y + b.sprite.Height;

                            brickLeft = theBoss.position.X;
                            brickRight = theBoss.position.X + 128;
                            brickTop = theBoss.position.Y;
                            brickBottom = theBoss.position.Y + 64;
                            if (ballLeft <= brickLeft && ballRight >= brickLeft)
                            {
                                hitLeft = true;
                            }
                            if (ballLeft <= brickRight && ballRight >= brickRight)
                            {
                                hitRight = true;
                            }
                            if (ballTop <= brickTop && ballBottom >= brickTop)
                            {
                                hitTop = true;
                            }
                            if (ballTop <= brickBottom && ballBottom >= brickBottom)
                            {
                                hitBottom = true;
                            }
                            theBoss.health--;
                            thePlayer.score += 1000;
                            level.numNeeded--;
                            // When the hit count is used up, the boss dies and its four quarter
                            // positions burst into 32 fragments.
                            if (level.numNeeded <= 0)
                            {
                                theBoss.alive = false;
                                bossDie[0].position = theBoss.position + new Vector2(0, 0);
                                bossDie[1].position = theBoss.position + new Vector2(64, 0);
                                bossDie[2].position = theBoss.position + new Vector2(0, 32);
                                bossDie[3].position = theBoss.position + new Vector2(64, 32);
                                for (int a = 0; a < 4; a++)
                                {
                                    updateShrapnel(bossDie[a]);
                                }
                            }
                            // Each hit reverses the boss's horizontal direction.
                            theBoss.velocity.X = 0f - theBoss.velocity.X;
                        }
                    }

                    // A ball that straddles both side edges, or touches bricks on both sides, gets
                    // no horizontal bounce; the same holds vertically.
                    if (hitLeft)
                    {
                        if (hitRight)
                        {
                            hitLeft = false; 
                            hitRight = false;
                        }
                    }
                    if (hitTop)
                    {
                        if (hitBottom)
                        {
                            hitBottom = false; 
                            hitTop = false;
                        }
                    }
                    // A superball passes through without bouncing. Otherwise a flag flips velocity
                    // only if the ball is moving into that edge: a hitLeft with X speed 3 gives
                    // -3, while a ball already moving left is left alone, so staying overlapped
                    // for more than one frame does not flip it back.
                    if (thePlayer.powerUp != PowerUp.POW_SUPERBALL || thePlayer.pCount <= 0)
                    {
                        if (hitLeft)
                        {
                            if (b.velocity.X > 0)
                            {
                                b.velocity.X *= -1;
                            }
                        }
                        if (hitRight)
                        {
                            if (b.velocity.X < 0)
                            {
                                b.velocity.X *= -1;
                            }
                        }
                        if (hitTop)
                        {
                            if (b.velocity.Y > 0)
                            {
                                b.velocity.Y *= -1;
                            }
                        }
                        if (hitBottom)
                        {
                            if (b.velocity.Y < 0)
                            {
                                b.velocity.Y *= -1;
                            }
                        }
                    }
                }
            }
        }
 
        /// <summary>
        /// Checks for when ball hits player one pad and updates it's velocity.
        /// </summary>
        public void colBallToBat()
        {
            // batCentre is reused below as the upward speed.
            float batCentre, ballCentre, sideSpeed, absSideSpeed;
            foreach (Ball b in balls)
            {
                // Don't return ball to bat if it's not travelling towards bat.
                if (b.active && b.velocity.Y > 0)
                {
                    // Only balls moving down can bounce off the bat, so a ball already heading up
                    // cannot be returned twice.
                    if (b.hitBox().Intersects(thePlayer.hitBox()))
                    {
                        // Every bat return speeds the ball up by 0.1.
                        b.speed += 0.1f;
                        ballCentre = b.position.X + (b.sprite.Width / 2);
                        batCentre = thePlayer.position.X + (thePlayer.sprite.Width / 2);
                        sideSpeed = ballCentre - batCentre;
                        // Side speed is the ball's offset from the bat centre as a fraction of
                        // half the bat width, scaled to 75% and multiplied by speed. The rest of
                        // the speed goes upward, so |X| + |Y| equals speed. With half-width 40,
                        // offset 20 and speed 4.1: 20/40*75/100*4.1 = 1.54 sideways and 2.56 up.
                        sideSpeed = sideSpeed / (thePlayer.sprite.Width / 2) * 75;
                        sideSpeed /= 100;
                        sideSpeed *= b.speed;
                        absSideSpeed = Math.Abs(sideSpeed);
                        batCentre = b.speed - absSideSpeed;
                        b.velocity = new Vector2(sideSpeed, -batCentre);
                        playSfx(0);
                    }
                }
            }
        }

        /// <summary>
        /// Checks for when ball hits player two pad and updates it's velocity.
        /// </summary>
        public void colBallToBat2()
        {
            // Same bounce off player two's bat, applied to any ball whatever its side.
            float batCentre, ballCentre, sideSpeed, absSideSpeed;
            foreach (Ball b in balls)
            {
                // Don't return ball to bat if it's not travelling towards bat.
                if (b.active && b.velocity.Y > 0)
                {
                    if (b.hitBox().Intersects(otherPlayer.hitBox()))
                    {
                        b.speed += 0.1f;
                        ballCentre = b.position.X + (b.sprite.Width / 2);
                        batCentre = otherPlayer.position.X + (otherPlayer.sprite.Width / 2);
                        sideSpeed = ballCentre - batCentre;
                        sideSpeed = sideSpeed / (otherPlayer.sprite.Width / 2) * 75;
                        sideSpeed /= 100;
                        sideSpeed *= b.speed;
                        absSideSpeed = Math.Abs(sideSpeed);
                        batCentre = b.speed - absSideSpeed;
                        b.velocity = new Vector2(sideSpeed, -batCentre);
                        playSfx(0);
                    }
                }
            }
        }

        /// <summary>
        /// Check for ball hitting arena walls.
        /// </summary>
        public void colBallToArenaWalls()
        {
            foreach (Ball b in balls)
            {
                if (b.active)
                {
                    b.position += b.velocity;
                }
                // Outside versus the ball bounces off x 128, x 1152 and the top at y 104 and is
                // clamped back inside; the bottom is open.
                if (gameState.gameType != gcon.GT_VERSUS)
                {
                    if (b.position.X < 128)
                    {
                        b.position.X = 128;
                        b.velocity.X = Math.Abs(b.velocity.X);
                    }
                    if (b.position.X > 1152 - b.sprite.Width)
                    {
                        b.position.X = 1152 - b.sprite.Width;
                        b.velocity.X = -Math.Abs(b.velocity.X);
                    }
                    if (b.position.Y < 104)
                    {
                        b.position.Y = 104;
                        b.velocity.Y = Math.Abs(b.velocity.Y);
                    }
                }
                // In versus each ball stays in its owner's half: side 1 between x 128 and the
                // divider at 636, side 2 between 644 and 1152.
                if (gameState.gameType == gcon.GT_VERSUS && b.vSide == 1)
                {
                    if (b.position.X < 128)
                    {
                        b.position.X = 128;
                        b.velocity.X = Math.Abs(b.velocity.X);
                    }
                    if (b.position.X > 644 - 8 - b.sprite.Width)
                    {
                        b.position.X = 644 - 8 - b.sprite.Width;
                        b.velocity.X = -Math.Abs(b.velocity.X);
                    }
                    if (b.position.Y < 104)
                    {
                        b.position.Y = 104;
                        b.velocity.Y = Math.Abs(b.velocity.Y);
                    }
                }
                if (gameState.gameType == gcon.GT_VERSUS && b.vSide == 2)
                {
                    if (b.position.X < 644)
                    {
                        b.position.X = 644;
                        b.velocity.X = Math.Abs(b.velocity.X);
                    }
                    if (b.position.X > 1152 - b.sprite.Width)
                    {
                        b.position.X = 1152 - b.sprite.Width;
                        b.velocity.X = -Math.Abs(b.velocity.X);
                    }
                    if (b.position.Y < 104)
                    {
                        b.position.Y = 104;
                        b.velocity.Y = Math.Abs(b.velocity.Y);
                    }
                }

                // A ball that falls below the screen is lost with no penalty; health drops only
                // from hits.
                if (b.position.Y > 720)
                {
                    b.active = false;
                }
            }
        }
 
        /// <summary>
        /// Updates the balls as they move to the bat etc.
        /// </summary>
        public void updateBalls()
        {
            // Release timers run before movement, so a ball released this frame moves straight
            // away.
            updateCheckForNewBalls();

            //update for VERSUS game.
            if(gameState.gameType == gcon.GT_VERSUS)
            {
                updateCheckForNewBalls2();
            }

            foreach (Ball b in balls)
            {
                if (b.active)
                {
                    if (gameState.gameType != gcon.GT_VERSUS)
                    {
                        // Outside versus every ball belongs to player one, which the magnet check
                        // below relies on.
                        b.vSide = 1;
                    }
                    b.position += b.velocity;
                    //magnet stuff
                    if (thePlayer.powerUp == PowerUp.POW_MAGNET && b.velocity.Y > 0 && b.vSide == 1)
                    {
                        float batCenter = thePlayer.position.X + (thePlayer.sprite.Width / 2);
                        float ballCenter = b.position.X + (b.sprite.Width / 2);
                        bool nearBat = false;
                        // Magnet on a falling ball: within 45 pixels of the bat centre, X speed is
                        // trimmed by 1 per frame toward the -1..1 range, so 3.5 goes to 2.5, then
                        // 1.5, then 0.5 and stays there. Farther away the ball is steered 0.2 per
                        // frame toward the bat.
                        if (Math.Abs(batCenter - ballCenter) < 45)
                        {
                            nearBat = true;
                            if (b.velocity.X > 1f)
                            {
                                b.velocity.X -= 1;
                            }
                            if (b.velocity.X < -1f)
                            {
                                b.velocity.X += 1;
                            }
                        }
                        if (!nearBat)
                        {
                            if (batCenter > ballCenter)
                            {
                                b.velocity.X += 0.2f;
                            }
                            if (batCenter < ballCenter)
                            {
                                b.velocity.X -= 0.2f;
                            }
                        }
                    }
                    //magnet stuff for player two.
                    if (otherPlayer.powerUp == PowerUp.POW_MAGNET && b.velocity.Y > 0 && b.vSide == 2)
                    {
                        float batCenter = otherPlayer.position.X + (otherPlayer.sprite.Width / 2);
                        float ballCenter = b.position.X + (b.sprite.Width / 2);
                        bool nearBat = false;
                        if (Math.Abs(batCenter - ballCenter) < 45)
                        {
                            nearBat = true;
                            if (b.velocity.X > 1f)
                            {
                                b.velocity.X -= 1;
                            }
                            if (b.velocity.X < -1f)
                            {
                                b.velocity.X += 1;
                            }
                        }
                        if (!nearBat)
                        {
                            if (batCenter > ballCenter)
                            {
                                b.velocity.X += 0.2f;
                            }
                            if (batCenter < ballCenter)
                            {
                                b.velocity.X -= 0.2f;
                            }
                        }
                    }
                }
            }
 
            // Wall bounces run last, after magnet steering.
            colBallToArenaWalls();
        }

        /// <summary>
        /// Check to see if a new ball should be released onto play of the game.
        /// </summary>
        public void updateCheckForNewBalls()
        {
            // The timer counts down by 1 per frame, by 6 with rapid and by 2 with 3-way. From 300
            // that releases a ball every 300, 50 or 150 frames. resetObjects starts it at 30, so
            // the first ball comes half a second into a level.
            newBallCount -= 1;
            if (thePlayer.powerUp == PowerUp.POW_RAPID) newBallCount -= 5;
            if (thePlayer.powerUp == PowerUp.POW_3WAY) newBallCount -= 1;
            if (newBallCount < 1)
            {
                newBallCount = 300;
                bool ff = false;
                foreach (Ball b in balls)
                {
                    if (!b.active && ff == false)
                    {
                        b.active = true;
                        b.speed = 4;
                        b.velocity = new Vector2(0, -4);
                        // The new ball starts 40 pixels right of the bat's left edge and 16 above
                        // its top, going straight up at speed 4.
                        b.position = new Vector2(thePlayer.position.X + 40, thePlayer.position.Y - 16);
                        b.vSide = 1;
                        ff = true;
                        playSfx(1);
                    }
                }
                // 3-way adds two more balls from the same point, at (3, -4) and (-3, -4), each
                // taking the next free slot; without free slots they are skipped.
                if (thePlayer.powerUp == PowerUp.POW_3WAY)
                {
                    ff = false;
                    foreach (Ball b in balls)
                    {
                        if (!b.active && ff == false)
                        {
                            b.active = true;
                            b.speed = 4;
                            b.velocity = new Vector2(3, -4);
                            b.vSide = 1;
                            b.position = new Vector2(thePlayer.position.X + 40, thePlayer.position.Y - 16);
                            ff = true;
                        }
                    }
                    ff = false;
                    foreach (Ball b in balls)
                    {
                        if (!b.active && ff == false)
                        {
                            b.active = true;
                            b.speed = 4;
                            b.velocity = new Vector2(-3, -4);
                            b.vSide = 1;
                            b.position = new Vector2(thePlayer.position.X + 40, thePlayer.position.Y - 16);
                            ff = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates new balls for player 2 in VERSUS mode to play with.
        /// </summary>
        public void updateCheckForNewBalls2()
        {
            // Same release timing for player two. Its balls are marked side 2, so walls and the
            // magnet treat them as belonging to the right half.
            newBallCount2 -= 1;
            if (otherPlayer.powerUp == PowerUp.POW_RAPID) newBallCount2 -= 5;
            if (otherPlayer.powerUp == PowerUp.POW_3WAY) newBallCount2 -= 1;
            if (newBallCount2 < 1)
            {
                newBallCount2 = 300;
                bool ff = false;
                foreach (Ball b in balls)
                {
                    if (!b.active && ff == false)
                    {
                        b.active = true;
                        b.speed = 4;
                        b.velocity = new Vector2(0, -4);
                        b.vSide = 2;
                        b.position = new Vector2(otherPlayer.position.X + 40, otherPlayer.position.Y - 16);
                        ff = true;
                        playSfx(1);
                    }
                }
                if (otherPlayer.powerUp == PowerUp.POW_3WAY)
                {
                    ff = false;
                    foreach (Ball b in balls)
                    {
                        if (!b.active && ff == false)
                        {
                            b.active = true;
                            b.speed = 4;
                            b.velocity = new Vector2(3, -4);
                            b.vSide = 2;
                            b.position = new Vector2(otherPlayer.position.X + 40, otherPlayer.position.Y - 16);
                            ff = true;
                        }
                    }
                    ff = false;
                    foreach (Ball b in balls)
                    {
                        if (!b.active && ff == false)
                        {
                            b.active = true;
                            b.speed = 4;
                            b.vSide = 2;
                            b.velocity = new Vector2(-3, -4);
                            b.position = new Vector2(otherPlayer.position.X + 40, otherPlayer.position.Y - 16);
                            ff = true;
                        }
                    }
                }
            }
        }
 
        /// <summary>
        /// Update the players pad/bat. 
        /// </summary>
        public void updatePlayer()
        {
            float accel;
            // While beenHit counts down from 15 the pad rumbles fully; otherwise rumble is cleared
            // every frame.
            if (thePlayer.beenHit > 0)
            {
                thePlayer.beenHit--;
                GamePad.SetVibration(playerPad, 1, 1);
            }
            else
            {
                GamePad.SetVibration(playerPad, 0, 0);
            }
            //power ups
            if (thePlayer.powerUp > 0)
            {
                // Any power-up runs down one frame per call and is cleared when its count reaches
                // 0.
                thePlayer.pCount--;
                if (thePlayer.pCount <= 0)
                {
                    thePlayer.powerUp = 0;
                }
            }
 
            //player movement
            updateInput();

            // A new Start press pauses, and so does a disconnected pad or the guide overlay
            // opening. The rest of this frame's update still runs.
            if (nowGP.Buttons.Start == ButtonState.Pressed)
            {
                if (oldGP.Buttons.Start == ButtonState.Released)
                {
                    paused = true;
                }
            }

            if (!GamePad.GetState(playerPad).IsConnected || Guide.IsVisible)
            {
                paused = true;
            }

            // Bat speed is the stick's X (-1 to 1) times 10 pixels per frame, or 20 with the right
            // trigger past 0.2, or 5 with the left. The left trigger is checked last, so it wins
            // when both are held.
            accel = 10;
            if (nowGP.Triggers.Right > 0.2f)
            {
                accel = 20;
            }
            if (nowGP.Triggers.Left > 0.2f)
            {
                accel = 5;
            }

            thePlayer.position.X += (nowGP.ThumbSticks.Left.X * accel);


            // The bat is kept inside the play area, or in versus inside the left half, which ends
            // at the divider at x 636.
            if (gameState.gameType != gcon.GT_VERSUS)
            {
                if (thePlayer.position.X < 128)
                {
                    thePlayer.position.X = 128;
                }
                if (thePlayer.position.X > 1152 - thePlayer.sprite.Width)
                {
                    thePlayer.position.X = 1152 - thePlayer.sprite.Width;
                }
            }
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                if (thePlayer.position.X < 128)
                {
                    thePlayer.position.X = 128;
                }
                if (thePlayer.position.X > 644 - 8 - thePlayer.sprite.Width)
                {
                    thePlayer.position.X = 644 - 8 - thePlayer.sprite.Width;
                }
            }
        }

        /// <summary>
        /// Update the players pad/bat. 
        /// </summary>
        public void updatePlayer2()
        {
            // Same hit, power-up and movement handling for player two, but without pausing.
            float accel;
            if (otherPlayer.beenHit > 0)
            {
                otherPlayer.beenHit--;
                GamePad.SetVibration(otherPad, 1, 1);
            }
            else
            {
                GamePad.SetVibration(otherPad, 0, 0);
            }
            //power ups
            if (otherPlayer.powerUp > 0)
            {
                otherPlayer.pCount--;
                if (otherPlayer.pCount <= 0)
                {
                    otherPlayer.powerUp = 0;
                }
            }
 
            //player movement
            updateInput2();
            accel = 10;
            if (nowOP.Triggers.Right > 0.2f)
            {
                accel = 20;
            }
            if (nowOP.Triggers.Left > 0.2f)
            {
                accel = 5;
            }

            otherPlayer.position.X += (nowOP.ThumbSticks.Left.X * accel);
 

            // coliders for player two.
            if (gameState.gameType != gcon.GT_VERSUS)
            {
                if (otherPlayer.position.X < 128)
                {
                    otherPlayer.position.X = 128;
                }
                if (otherPlayer.position.X > 1152 - otherPlayer.sprite.Width)
                {
                    otherPlayer.position.X = 1152 - otherPlayer.sprite.Width;
                }
            }
            // In versus player two is held inside the right half, from x 644 to 1152.
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                if (otherPlayer.position.X < 644)
                {
                    otherPlayer.position.X = 644;

                    //Update value of fake player as input won't exist for arena wall.
                    if(fakePlayer)
                    {
                        fakeVelocity.X = random.Next(6) + 5;
                    }
                }
                if (otherPlayer.position.X > 1152 - otherPlayer.sprite.Width)
                {
                    otherPlayer.position.X = 1152 - otherPlayer.sprite.Width;

                    //Update value of fake player as input won't exist for arena wall.
                    if(fakePlayer)
                    {
                        fakeVelocity.X = -(random.Next(6) + 5);
                    }
                }
            }
        }

        /// <summary>
        /// Maps input from gamePad and maps to a GamePadState object to be used for controling game.
        /// </summary>
        public void updateInput()
        {
            // Each call copies the current state to oldGP before reading, so calling it twice in a
            // frame makes both match and hides any press that frame. Several sections rely on this
            // to keep a press from carrying over into the next screen.
            oldGP = nowGP;
            nowGP = GamePad.GetState(playerPad);

            // skip the level with Y and both triggers when not in trial mode.
            if (Guide.IsTrialMode == false)
            {
                // Outside trial mode, a new Y press with both triggers past 0.2 sets numNeeded to
                // 0, which makes brick-goal and boss stages finish through updateCheckLevelEnd.
                if (nowGP.Buttons.Y == ButtonState.Pressed)
                {
                    if (oldGP.Buttons.Y == ButtonState.Released)
                    {
                        if (nowGP.Triggers.Left > 0.2f)
                        {
                            if (nowGP.Triggers.Right > 0.2f)
                            {
                                level.numNeeded = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps input from gamePad and maps to a GamePadState object to be used for controling game.
        /// </summary>
        public void updateInput2()
        {
            // Same shift for player two's pad, without the level skip.
            oldOP = nowOP;
            nowOP = GamePad.GetState(otherPad);
        }

        /// <summary>
        /// Update blocks scrolling from right to left.
        /// </summary>
        public void updateLeftBlocks()
        {
            // release counts down by the block speed; each time it reaches 0 a brick is placed and
            // 64 is added back. The leftover is added to the spawn x, which keeps each new brick
            // exactly 64 pixels behind the last even when 64 is not a multiple of the speed. At 6
            // pixels per frame a brick appears every 10 or 11 frames.
            release -= level.blockMove;
            if (release <= 0)
            {
                release += 64;
                Vector2 stPoint = new Vector2(1216 + release, 104);
                int used = 0;
 
                // At most one brick per release. Each slot gets a new random type, and the first
                // dead slot whose type matches one of the brick types below is used.
                foreach (Brick brick in bricks)
                {
                    int realNum = brickChoice[random.Next(100)];
                    if (!brick.alive && used < 1 && realNum == Brick.B_STANDARD)
                    {
                        //initialize standard brick.
                        brick.setStandardBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        // The brick moves left at blockMove through updateBricks, which also wraps
                        // it at the left edge.
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_BLUE)
                    {
                        //initialize blue block.
                        brick.setBlueBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_FIRE)
                    {
                        //initialize fire block.
                        brick.setFireBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_STRONG)
                    {
                        //initialize super strong block.
                        brick.setStrongBrick(0, 0, stPoint);
                        used++;
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_DIVER)
                    {
                        //initialize diver block.
                        brick.setDiverBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_3FIRE)
                    {
                        //initialize fire3 block.
                        brick.set3FireBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_LIGHT)
                    {
                        //initialize lightning block.
                        brick.setLightningBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_SHAKER)
                    {
                        //initialize shaker block.
                        brick.setShakerBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(-level.blockMove, 0);
                    }
                }
            }
        }
 
        /// <summary>
        /// Update blocks scrolling from left to right.
        /// </summary>
        public void updateRightBlocks()
        {
            // Mirror of updateLeftBlocks: bricks start at an x equal to the leftover release (0 to
            // 64), at y 104, and move right, wrapping at the right edge in updateBricks.
            release -= level.blockMove;
            if (release <= 0)
            {
                release += 64;
                Vector2 stPoint = new Vector2(0 + release, 104);
                int used = 0;
 
                foreach (Brick brick in bricks)
                {
                    int realNum = brickChoice[random.Next(100)];
                    if (!brick.alive && used < 1 && realNum == Brick.B_STANDARD)
                    {
                        //initialize standard brick.
                        brick.setStandardBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_BLUE)
                    {
                        //initialize blue block.
                        brick.setBlueBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_FIRE)
                    {
                        //initialize fire block.
                        brick.setFireBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_STRONG)
                    {
                        //initialize super strong block.
                        brick.setStrongBrick(0, 0, stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_DIVER)
                    {
                        //initialize diver block.
                        brick.setDiverBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_3FIRE)
                    {
                        //initialize fire3 block.
                        brick.set3FireBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_LIGHT)
                    {
                        //initialize lightning block.
                        brick.setLightningBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                    if (!brick.alive && used < 1 && realNum == Brick.B_SHAKER)
                    {
                        //initialize shaker block.
                        brick.setShakerBrick(random.Next(200), random.Next(200), stPoint);
                        used++;
                        brick.velocity = new Vector2(level.blockMove, 0);
                    }
                }
            }
        }
 
        /// <summary>
        /// Update blocks keeping a constant number available.
        /// </summary>
        public void updateNewBricksKeepNum()
        {
            // While fewer bricks are alive than numBricks, one new row is added per frame: every
            // resting brick is pushed down a row, and up to 16 new bricks fill the top from the
            // left.
            if (activeBricks < level.numBricks)
            {
                // Bricks falling faster than 1 pixel per frame are skipped, so divers keep their
                // own path.
                foreach (Brick brick in bricks)
                {
                    if (brick.alive && brick.velocity.Y < 1)
                    {
                        brick.position.Y += 32;
                    }
                }

                int used = 0;
                foreach (Brick brick in bricks)
                {
                    float stFrom = 104f;
                    // On boss levels the new row starts at y 168, just below the 64-pixel boss at
                    // y 104.
                    if (level.bossLevel) stFrom = 168f;
                    // A new type is drawn for each pool slot, and a slot is filled only if it is
                    // dead and the type matches. used counts placements, so bricks pack from x 128
                    // in 64-pixel steps up to 1088 with no gaps, even when some draws miss.
                    int realNum = brickChoice[random.Next(100)];
                    if (!brick.alive && used < 16 && realNum == Brick.B_STANDARD)
                    {
                        //initialize standard brick.
                        brick.setStandardBrick(random.Next(200), random.Next(200), new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                    if (!brick.alive && used < 16 && realNum == Brick.B_BLUE)
                    {
                        //initialize blue block.
                        brick.setBlueBrick(random.Next(200), random.Next(200), new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                    if (!brick.alive && used < 16 && realNum == Brick.B_FIRE)
                    {
                        //initialize fire block.
                        brick.setFireBrick(random.Next(200), random.Next(200), new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                    if (!brick.alive && used < 16 && realNum == Brick.B_STRONG)
                    {
                        //initialize super strong block.
                        brick.setStrongBrick(0, 0, new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                    if (!brick.alive && used < 16 && realNum == Brick.B_DIVER)
                    {
                        //initialize diver block.
                        brick.setDiverBrick(random.Next(200), random.Next(200), new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                    if (!brick.alive && used < 16 && realNum == Brick.B_3FIRE)
                    {
                        //initialize fire3 block.
                        brick.set3FireBrick(random.Next(200), random.Next(200), new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                    if (!brick.alive && used < 16 && realNum == Brick.B_LIGHT)
                    {
                        //initialize lightning block.
                        brick.setLightningBrick(random.Next(200), random.Next(200), new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                    if (!brick.alive && used < 16 && realNum == Brick.B_SHAKER)
                    {
                        //initialize shaker block.
                        brick.setShakerBrick(random.Next(200), random.Next(200), new Vector2(128 + (used * 64), stFrom));
                        used++;
                    }
                }
            }
        }

        /// <summary>
        /// Update new blocks being released from top of screen.
        /// </summary>
        public void updateDownBricks()
        {
            // release rises by blockMove each frame. A row is spawned once it goes above 0, and
            // then 32 is taken off, so rows arrive each time the board has drifted one row height.
            // The new row sits at y 72 plus the leftover, which lines it up with the row below.
            release += level.blockMove;
            if (release > 0)
            {
                // c counts bricks placed, up to 16 across, packing from x 128.
                int c = 0;
 
                foreach (Brick brick in bricks)
                {
                    int realNum = brickChoice[random.Next(100)];
                    if (!brick.alive && c < 16 && realNum == Brick.B_STANDARD)
                    {
                        //initialize standard brick.
                        brick.setStandardBrick(random.Next(200), random.Next(200), new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                    if (!brick.alive && c < 16 && realNum == Brick.B_BLUE)
                    {
                        //initialize blue block.
                        brick.setBlueBrick(random.Next(200), random.Next(200), new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                    if (!brick.alive && c < 16 && realNum == Brick.B_FIRE)
                    {
                        //initialize fire block.
                        brick.setFireBrick(random.Next(200), random.Next(200), new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                    if (!brick.alive && c < 16 && realNum == Brick.B_STRONG)
                    {
                        //initialize super strong block.
                        brick.setStrongBrick(0, 0, new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                    if (!brick.alive && c < 16 && realNum == Brick.B_DIVER)
                    {
                        //initialize diver block.
                        brick.setDiverBrick(random.Next(200), random.Next(200), new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                    if (!brick.alive && c < 16 && realNum == Brick.B_3FIRE)
                    {
                        //initialize fire3 block.
                        brick.set3FireBrick(random.Next(200), random.Next(200), new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                    if (!brick.alive && c < 16 && realNum == Brick.B_LIGHT)
                    {
                        //initialize lightning block.
                        brick.setLightningBrick(random.Next(200), random.Next(200), new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                    if (!brick.alive && c < 16 && realNum == Brick.B_SHAKER)
                    {
                        //initialize shaker block.
                        brick.setShakerBrick(random.Next(200), random.Next(200), new Vector2(128 + (c * 64), 72 + release));
                        c++;
                    }
                }
                release -= 32;
            }
        }
 
        /// <summary>
        /// Update number of bricks on screen.
        /// </summary>
        public void updateCountLiveBricks()
        {
            // Recounted from scratch each frame, so it always matches the alive flags after the
            // collisions that ran earlier.
            activeBricks = 0;
            foreach (Brick brick in bricks)
            {
                if (brick.alive)
                {
                    activeBricks++;
                }
            }
        }
  
        /// <summary>
        /// Update background tiles.
        /// </summary>
        public void updateBackTiles()
        {
            // Adds the level's scroll each frame and keeps the offset between -256 and 0, one
            // 256-pixel tile, so drawBackTiles can start from it and cover the screen. An X of 0
            // plus 9 becomes 9 and wraps to -247.
            gameState.tileOff += level.tileMove;

            if (gameState.tileOff.X > 0)
            {
                gameState.tileOff.X -= 256;
            }
            if (gameState.tileOff.X < -256)
            {
                gameState.tileOff.X += 256;
            }
            if (gameState.tileOff.Y > 0)
            {
                gameState.tileOff.Y -= 256;
            }
            if (gameState.tileOff.Y < -256)
            {
                gameState.tileOff.Y += 256;
            }
        }
        
        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // One sprite batch wraps all drawing, and inside it later draws sit on top of earlier
            // ones. Sections are tested as separate ifs, as in Update.
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            // Play is drawn underneath the pause box when paused.
            if (gameState.gameSection == gcon.GS_INGAME)
            {
                drawGame();
                if (paused)
                {
                    drawPaused();
                }
            }
            if (gameState.gameSection == gcon.GS_SHOWOTHERS)
            {
                spriteBatch.Draw(also, new Vector2(0, 0), Color.White);
            }
            if (gameState.gameSection == gcon.GS_LASTLEVEL)
            {
                drawMiniBricks();
                CentreText(titleFont, "CONGRATULATIONS!", 200, 640, Color.White);
                CentreText(font, "You have completed the game!", 280, 640, Color.LightGray);
                CentreText(font, "FINAL SCORE", 350, 640, Color.WhiteSmoke);
                CentreText(titleFont, thePlayer.score.ToString(), 380, 640, Color.LightGray);
                CentreText(font, "Press A", 500, 640, Color.NavajoWhite);
            }
            if (gameState.gameSection == gcon.GS_LOGOSCREEN)
            {
                drawLogoScreen();
            }
            if (gameState.gameSection == gcon.GS_DYING)
            {
                drawDying();
            }
            if (gameState.gameSection == gcon.GS_PRESSSTART)
            {
                drawTitleScreen();
                // The prompt shows while flCounter is 0-29, half of each 60-frame cycle.
                if (flCounter < 30)
                {
                    CentreText(font, "PRESS START TO PLAY", 600, 640, Color.Black);
                }
            }
            if (gameState.gameSection == gcon.GS_GAMEOVER)
            {
                drawGameOver();
            }
            if (gameState.gameSection == gcon.GS_PRELEVEL)
            {
                drawPreLevel();
            }
            // The marquee and its explosion share one draw, since both just draw the live bricks
            // over the backdrop.
            if (gameState.gameSection == gcon.GS_MARQUEE || gameState.gameSection == gcon.GS_MARQSTART)
            {
                drawMarquee();
            }
            if (gameState.gameSection == gcon.GS_MENU1)
            {
                drawMainMenu();
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
 
        /// <summary>
        /// Draw the game when paused and display new info.
        /// </summary>
        public void drawPaused()
        {
            // Sets numOptions to 3 so drawOptionBlocks draws a frame three rows tall, from y 256
            // to 480, around the pause text.
            numOptions = 3;
            drawOptionBlocks();
            CentreText(titleFont, "PAUSED", 310, 640, Color.White);
            CentreText(font, "Press START to resume play.", 380, 640, Color.LightGreen);
            CentreText(font, "Press BACK for title screen.", 410, 640, Color.LightGreen);
        }
 
        /// <summary>
        /// Draw the game between levels and display new info.
        /// </summary>
        public void drawPreLevel()
        {
            // Draws the title map first, then the legend bricks on top.
            drawMiniBricks();

            // Outside arcade all eight legend bricks are forced alive on each draw, matching the
            // full list of descriptions drawn below.
            if (gameState.gameType != gcon.GT_ARCADE)
            {
                for (int a = 0; a < 8; a++)
                {
                    bricks[a].alive = true;
                }
            }

            drawBricks();
            
            // Standard ARCADE game draw pre-level.
            if (gameState.gameType == gcon.GT_ARCADE)
            {
                CentreText(titleFont, "LEVEL " + gameState.level.ToString() + " - " + gameState.stage.ToString(), 160, 640, Color.Green);
                if (level.com_destroyNum)
                {
                    CentreText(font, "Destroy " + level.numNeeded.ToString() + " blocks to complete the level!", 230, 640, Color.LightGreen);
                }
                if (level.com_timer)
                {
                    CentreText(font, "Survive " + level.numNeeded.ToString() + " seconds to complete the level!", 230, 640, Color.LightGreen);
                }
                if (level.bossLevel)
                {
                    CentreText(font, "Hit boss " + level.numNeeded.ToString() + " time to destroy him!", 230, 640, Color.LightGreen);
                }
            }
            
            // SURVIVAL game draw pre-level.
            if (gameState.gameType == gcon.GT_SURVIVAL)
            {
                CentreText(titleFont, "SURVIVAL MODE", 160, 640, Color.Green);
                CentreText(font, "Survive the block onslaught for as long as possible!", 230, 640, Color.LightGreen);
            }
            
            // VERSUS game draw pre-level.
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                CentreText(titleFont, "VERSUS MODE", 160, 640, Color.Green);
                CentreText(font, "Destroy bricks and outlast the other player!", 230, 640, Color.LightGreen);
            }

            // Descriptions start at y 277 and step 32, beside the legend bricks updatePreLevel
            // places from y 280. The unlock conditions here must stay the same as there, or text
            // and bricks fall out of line.
            float xx = 277;
            spriteBatch.DrawString(font, "Standard Block - Fires at you and will sometimes dive at you.", new Vector2(200, xx), Color.Green);
            xx += 32;
            spriteBatch.DrawString(font, "Armoured Block - Takes 5 hits to destroy.", new Vector2(200, xx), Color.LightGreen);
            xx += 32;
            spriteBatch.DrawString(font, "Fire Block - Will fire at you when destroyed.", new Vector2(200, xx), Color.Green);
            xx += 32;
            spriteBatch.DrawString(font, "Super Strong Block - Takes 20 hits to destroy.", new Vector2(200, xx), Color.LightGreen);
            xx += 32;
            if (gameState.level >= 2 || gameState.gameType != gcon.GT_ARCADE)
            {
                spriteBatch.DrawString(font, "Kamikaze Block - If you kill one they all dive at you!", new Vector2(200, xx), Color.Green);
                xx += 32;
            }
            if (gameState.level >= 3 || gameState.gameType != gcon.GT_ARCADE)
            {
                spriteBatch.DrawString(font, "Triple Fire Block - Fires 3 ways when killed.", new Vector2(200, xx), Color.LightGreen);
                xx += 32;
            }
            if (gameState.level >= 4 || gameState.gameType != gcon.GT_ARCADE)
            {
                spriteBatch.DrawString(font, "Lightning Block - Strikes directly below when killed.", new Vector2(200, xx), Color.Green);
                xx += 32;
            }
            if (gameState.level >= 6 || gameState.gameType != gcon.GT_ARCADE)
            {
                spriteBatch.DrawString(font, "Shaker Block - When killed drops all surrounding blocks.", new Vector2(200, xx), Color.LightGreen);
                xx += 32;
            }

            CentreText(font, "TIP", 540, 640, Color.Red);

            if (gameState.gameType == gcon.GT_ARCADE)
            {
                // The arcade tip comes from tips[level, stage].
                CentreText(font, tips[gameState.level, gameState.stage], 570, 640, Color.LightSalmon);

                CentreText(font, "PRESS A TO PLAY", 610, 640, Color.White);
            }

            // draw option to play game in SURVIVAL mode.
            if (gameState.gameType == gcon.GT_SURVIVAL)
            {
                CentreText(font, "You're on your own buddy!", 570, 640, Color.LightSalmon);

                CentreText(font, "PRESS A TO PLAY", 610, 640, Color.White);
            }

            // draw option to play game in VERSUS mode.
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                CentreText(font, "Press B to return to main menu from here!", 570, 640, Color.LightSalmon);

                CentreText(font, "PRESS 'A' ON PLAYER 2'S PAD TO PLAY", 610, 640, Color.White);
            }
            
            drawBorder();
        }

        /// <summary>
        /// Draw main menu.
        /// </summary>
        public void drawMainMenu()
        {
            // Trial mode shows locked labels for options 2 and 3 and offers the unlock in place of
            // other titles; updateMainMenu applies the same checks.
            if(Guide.IsTrialMode == false)
            {
                drawMenuBits("ARCADE MODE", "SURVIVAL MODE", "VERSUS MODE", "OTHER TITLES", "EXIT GAME");
            }
            if(Guide.IsTrialMode == true)
            {
                drawMenuBits("ARCADE MODE", "LOCKED IN TRIAL", "LOCKED IN TRIAL", "UNLOCK FULL GAME", "EXIT GAME");
            }
        }

        /// <summary>
        /// Draw main menu.
        /// </summary>
        /// <param name="option1">String to display for first menu option.</param>
        /// <param name="option2">String to display for second menu option.</param>
        /// <param name="option3">String to display for third menu option.</param>
        /// <param name="option4">String to display for fourth menu option.</param>
        /// <param name="option5">String to display for fifth menu option.</param>
        public void drawMenuBits(String option1, String option2, String option3, String option4, String option5)
        {
            // Options are 1-based to match selectedOption; slot 0 is not used.
            String[] opt = new String[6];
            opt[1] = option1;
            opt[2] = option2;
            opt[3] = option3;
            opt[4] = option4;
            opt[5] = option5;

            //set up type of backdrop and brick map.
            drawTitleScreen();
            drawOptionBlocks();

            // Every row is drawn blue, and the selected one light blue.
            Color[] optCol = new Color[numOptions + 1];

            for (int a = 1; a <= numOptions; a++)
            {
                optCol[a] = Color.Blue;
            }
            optCol[selectedOption] = Color.LightBlue;

            // draw menu options.
            for (int a = 1; a <= numOptions; a++)
            {
                // Option a is centred at y 216 + 64a: option 1 at 280 and option 5 at 536, inside
                // the frame drawOptionBlocks draws.
                CentreText(titleFont, opt[a], 216 + (a * 64), 640, optCol[a]);
            }
        }

        /// <summary>
        /// Places bricks at edge of menu.
        /// </summary>
        public void drawOptionBlocks()
        {
            int lef = 256;
            int rgt = 1024;
            int tp = 256;
            // The frame spans x 256 to 1024 and from y 256 down to bm; with 5 options bm is 608,
            // with 3 it is 480.
            int bm = 288 + (numOptions * 64);

            // Top row of twelve strong bricks, at x 256 to 960.
            for (int a = lef; a < rgt; a += 64)
            {
                spriteBatch.Draw(strongBlock, new Vector2(a, tp), Color.White);
                spriteBatch.Draw(brickMask, new Vector2(a, tp), Color.White);
            }
            // Side columns run from y 288 down to just above bm.
            for (int a = tp + 32; a < bm; a += 32)
            {
                spriteBatch.Draw(strongBlock, new Vector2(lef, a), Color.White);
                spriteBatch.Draw(brickMask, new Vector2(lef, a), Color.White);
                spriteBatch.Draw(strongBlock, new Vector2(rgt - 64, a), Color.White);
                spriteBatch.Draw(brickMask, new Vector2(rgt - 64, a), Color.White);
            }
            for (int a = lef; a < rgt; a += 64)
            {
                spriteBatch.Draw(strongBlock, new Vector2(a, bm), Color.White);
                spriteBatch.Draw(brickMask, new Vector2(a, bm), Color.White);
            }
            // Fills the inside with a single stretched pixel of the title backdrop, covering x 320
            // to 960 and y 288 to bm.
            spriteBatch.Draw(titBack, new Rectangle((lef + 64), (tp + 32), (rgt - lef - 128), (bm - tp - 32)), new Rectangle(0, 0, 1, 1), Color.White);
        }
 
        /// <summary>
        /// Draw the marquee.
        /// </summary>
        public void drawMarquee()
        {
            drawBackTiles();
            drawBricks();
        }
 
        /// <summary>
        /// Draw the game over screen.
        /// </summary>
        public void drawGameOver()
        {
            if (gameState.gameType != gcon.GT_VERSUS)
            {
                drawMiniBricks();
                CentreText(titleFont, "GAME OVER!", 200, 640, Color.White);
                CentreText(font, "You took too much damage!", 280, 640, Color.LightGray);
                CentreText(font, "FINAL SCORE", 350, 640, Color.WhiteSmoke);
                CentreText(titleFont, thePlayer.score.ToString(), 380, 640, Color.LightGray);
                CentreText(titleFont, "Press A", 500, 640, Color.NavajoWhite);
            }
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                // Player one at 0 health means player two won; otherwise player one is shown as
                // the winner.
                if (thePlayer.health <= 0)
                {
                    drawMiniBricks();
                    CentreText(titleFont, "PLAYER 2 WINS!", 200, 640, Color.White);
                    CentreText(font, "Player 1 was destroyed!", 280, 640, Color.LightGray);
                    CentreText(titleFont, "Press A", 500, 640, Color.NavajoWhite);
                }
                else
                {
                    drawMiniBricks();
                    CentreText(titleFont, "PLAYER 1 WINS!", 200, 640, Color.White);
                    CentreText(font, "Player 2 was destroyed!", 280, 640, Color.LightGray);
                    CentreText(titleFont, "Press A", 500, 640, Color.NavajoWhite);
                }
            }
        }
 
        /// <summary>
        /// Draw the title screen.
        /// </summary>
        public void drawTitleScreen()
        {
            drawBackTiles();
            drawMiniBricks();
        }

        /// <summary>
        /// Draw logo intro screen.
        /// </summary>
        public void drawLogoScreen()
        {
            // Centres the logo on the 1280x720 screen.
            spriteBatch.Draw(bodLogo, new Vector2(640 - (bodLogo.Width / 2), 360 - (bodLogo.Height / 2)), Color.White);
        }

        /// <summary>
        /// Draw the blocks gradually exploding during losing prompt.
        /// </summary>
        public void drawDying()
        {
            // Forces health to 0 for the status bar. The frozen play field is drawn without the
            // bats while the curtains close over it.
            thePlayer.health = 0;
            drawBackTiles();
            drawBricks();
            drawBoss();
            drawDebris();
            drawPowerUp();
            drawBalls();
            drawLightning();
            drawWeather();
            drawBullets();
            drawBorder();
            drawStatus();
            // Curtains come last, so they cover everything, including the border and status.
            drawCurtains();
        }
        
        /// <summary>
        /// Draw advancing curtains before loose prompt.
        /// </summary>
        public void drawCurtains()
        {
            // Width is goCount, at least 1. The left curtain grows from x 0 and the right from x
            // 1280, and they meet in the middle at 640.
            int width = goCount;
            if (width < 1)
            {
                width = 1;
            }

            // The title backdrop texture is stretched to fill each curtain's rectangle.
            spriteBatch.Draw(titBack, new Rectangle(0, 0, width, 720), Color.White);
            spriteBatch.Draw(titBack, new Rectangle(1280 - width, 0, width, 720), Color.White);
        }

        /// <summary>
        /// Draw the game.
        /// </summary>
        public void drawGame()
        {
            // Draw order is the layering: backdrop, bricks, boss, debris, capsule, balls,
            // lightning, bats, rain, shots and shield, then the divider, border and status on top.
            drawBackTiles();
            drawBricks();
            drawBoss();
            drawDebris();
            drawPowerUp();
            drawBalls();
            drawLightning();
            drawPlayer();
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                drawPlayer2();
            }
            drawWeather();
            drawBullets();
            drawShield();
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                // The versus divider sits at x 636, the boundary colBallToArenaWalls and
                // updatePlayer use between the halves.
                spriteBatch.Draw(vDivide, new Vector2(636, 72), Color.White);
            }
            drawBorder();
            drawStatus();
        }

        /// <summary>
        /// Draw the magnetic shield.
        /// </summary>
        public void drawShield()
        {
            if (thePlayer.powerUp == PowerUp.POW_SHIELD && thePlayer.pCount > 0)
            {
                // The frame advances on every draw, so the strip cycles every three frames.
                shieldCount++;
                if (shieldCount > 2)
                {
                    shieldCount = 0;
                }
                // Copies are laid every 72 pixels from x 128, the last at 1208.
                for (float x = 128; x < 1280; x += 72)
                {
                    spriteBatch.Draw(shield[shieldCount], new Vector2(x, 576), Color.White);
                }
            }
        }

        /// <summary>
        /// Draw any weather effects.
        /// </summary>
        public void drawWeather()
        {
            if (level.raining)
            {
                for (int a = 0; a < numWeatherBits; a++)
                {
                    spriteBatch.Draw(weatherPart, weatherBit[a], Color.White);
                }
            }
        }

        /// <summary>
        /// Draw power-up capsule.
        /// </summary>
        public void drawPowerUp()
        {
            if (powerUp.active)
            {
                // The capsule image is chosen by its type.
                spriteBatch.Draw(powTex[powerUp.type], powerUp.position, Color.White);
            }
        }

        /// <summary>
        /// Draw lightning bolts.
        /// </summary>
        public void drawLightning()
        {
            foreach (Lightning ltg in lightning)
            {
                if (ltg.active)
                {
                    // Alternates the two images by aCount: 0-2 shows the first, 3-5 the second.
                    if (ltg.aCount < 3)
                    {
                        spriteBatch.Draw(storm1, ltg.position, Color.White);
                    }
                    if (ltg.aCount > 2)
                    {
                        spriteBatch.Draw(storm2, ltg.position, Color.White);
                    }
                }
            }
        }

        /// <summary>
        /// Draw boss where applicable.
        /// </summary>
        public void drawBoss()
        {
            if (theBoss.alive)
            {
                // The boss is hidden once numNeeded reaches 0, even if its alive flag has not been
                // cleared.
                if (level.numNeeded > 0)
                {
                    //draw leather
                    spriteBatch.Draw(theBoss.sprite, theBoss.position, Color.White);
 
                    //boss IQ block map
                    spriteBatch.Draw(level.sbrick, 
                        new Rectangle((int)theBoss.position.X, (int)theBoss.position.Y, 128, 64), 
                        new Rectangle(0, 0, 128, 64), 
                        Color.White);
 
                    //draw mask
                    spriteBatch.Draw(theBoss.mask, theBoss.position, Color.White);
 
                    //draw eyes
                    spriteBatch.Draw(theBoss.eyes, theBoss.position, Color.White);
                }
            }
        }

        /// <summary>
        /// Draw misses.
        /// </summary>
        public void drawBullets()
        {
            foreach (BadBullet bullet in eBullets)
            {
                if (bullet.alive)
                {
                    // faCounter 0-4 shows the first frame and 5-9 the second.
                    if (faCounter <= 4)
                        spriteBatch.Draw(bullet.sprite, bullet.position, Color.White);
                    if (faCounter > 4)
                        spriteBatch.Draw(bullet.oSprite, bullet.position, Color.White);
                }
            }
        }

        /// <summary>
        /// Draw balls.
        /// </summary>
        public void drawBalls()
        {
            foreach (Ball ball in balls)
            {
                if (ball.active)
                {
                    // Balls draw white normally and red while player one holds superball.
                    // updatePlayer clears the power-up when its count runs out, so the tint stops
                    // with it.
                    if (thePlayer.powerUp != PowerUp.POW_SUPERBALL || thePlayer.powerUp == 0)
                    {
                        spriteBatch.Draw(ball.sprite, ball.position, Color.White);
                    }
                }
                if (ball.active && thePlayer.powerUp == PowerUp.POW_SUPERBALL && thePlayer.powerUp > 0)
                {
                    spriteBatch.Draw(ball.sprite, ball.position, Color.Red);
                }
            }
        }

        /// <summary>
        /// Draw the player bat.
        /// </summary>
        public void drawPlayer()
        {
            // Unhurt and unpaused, the bat's electric overlay is a 66x30 region of batLec at a
            // random offset each frame, which makes it flicker; when paused, a fixed region keeps
            // it still. While beenHit is counting down, only the bare bat is drawn.
            if (thePlayer.beenHit < 1 && paused == false)
            {
                //draw lightning in first frame.
                spriteBatch.Draw(batLec, 
                    new Rectangle((int)thePlayer.position.X + 12, (int)thePlayer.position.Y, 66, 30), 
                    new Rectangle(random.Next(200), random.Next(200), 66, 30),
                    Color.White);
                //draw bat
                spriteBatch.Draw(thePlayer.sprite, thePlayer.position, Color.White);
            }
            if (thePlayer.beenHit < 1 && paused == true)
            {
                //draw still lightning when game paused.
                spriteBatch.Draw(batLec,
                    new Rectangle((int)thePlayer.position.X + 12, (int)thePlayer.position.Y, 66, 30), 
                    new Rectangle(20, 20, 66, 30),
                    Color.White);
                //draw bat
                spriteBatch.Draw(thePlayer.sprite, thePlayer.position, Color.White);
            }
            if (thePlayer.beenHit > 0)
            {
                //draw bat only while hit.
                spriteBatch.Draw(thePlayer.sprite, thePlayer.position, Color.White);
            }
        }

        /// <summary>
        /// Draw the player bat for second player in VERSUS mode.
        /// </summary>
        public void drawPlayer2()
        {
            // Same as drawPlayer for player two, using its own overlay texture.
            if (otherPlayer.beenHit < 1 && paused == false)
            {
                //draw lightning in first frame.
                spriteBatch.Draw(batlec2,
                    new Rectangle((int)otherPlayer.position.X + 12, (int)otherPlayer.position.Y, 66, 30),
                    new Rectangle(random.Next(200), random.Next(200), 66, 30),
                    Color.White);
                //draw bat
                spriteBatch.Draw(otherPlayer.sprite, otherPlayer.position, Color.White);
            }
            if (otherPlayer.beenHit < 1 && paused == true)
            {
                //draw still lightning when game paused.
                spriteBatch.Draw(batlec2,
                    new Rectangle((int)otherPlayer.position.X + 12, (int)otherPlayer.position.Y, 66, 30), 
                    new Rectangle(20, 20, 66, 30),
                    Color.White);
                //draw bat
                spriteBatch.Draw(otherPlayer.sprite, otherPlayer.position, Color.White);
            }
            if (otherPlayer.beenHit > 0)
            {
                //draw bat only while hit.
                spriteBatch.Draw(otherPlayer.sprite, otherPlayer.position, Color.White);
            }
        }
      
        /// <summary>
        /// Draw brick with eyes.
        /// </summary>
        /// <param name="ab">Brick object that contains values for blinking eyes.</param>
        /// <param name="aPos">Position on screen to draw brick with eyes.</param>
        public void drawEye(Brick ab, Vector2 aPos)
        {
            // Eyes show only outside a blink; updateBricks sets blink above 0 for 5-15 frames to
            // hide them.
            if (ab.blink <= 0)
            {
                spriteBatch.Draw(eyes, aPos, Color.White);
            }
        }
 
        /// <summary>
        /// Draws the minor IQ block map.
        /// </summary>
        public void drawMiniBricks()
        {
            foreach (Brick brick in miniBricks)
            {
                if (brick.alive)
                {
                    // Each 8x8 block shows an 8x8 region of the current brick texture at its tile
                    // offset, with the small mask on top.
                    spriteBatch.Draw(level.sbrick,
                        new Rectangle((int)brick.position.X, (int)brick.position.Y, 8, 8),
                        new Rectangle(brick.tileX, brick.tileY, 8, 8),
                        Color.White);
                    spriteBatch.Draw(brickMaskmini, brick.position, Color.White);
                }
            }
        }

        /// <summary>
        /// Draw bricks based on the brick masks. 
        /// </summary>
        public void drawBricks()
        {
            // Each type draws a 64x32 area from its texture, taken at the brick's tile offset for
            // textured types, then the shared mask and the eyes.
            foreach (Brick brick in bricks)
            {
                if (brick.alive)
                {
                    if (brick.bType == Brick.B_STANDARD)
                    {
                        //draw standard brick
                        spriteBatch.Draw(level.sbrick,
                            new Rectangle((int)brick.position.X, (int)brick.position.Y, 64, 32),
                            new Rectangle(brick.tileX, brick.tileY, 64, 32),
                            Color.White);
                        spriteBatch.Draw(brickMask, brick.position, Color.White);
                        drawEye(brick, brick.position);
                    }
                    if (brick.bType == Brick.B_BLUE)
                    {
                        //draw blue brick
                        spriteBatch.Draw(level.sbrick,
                            new Rectangle((int)brick.position.X, (int)brick.position.Y, 64, 32),
                            new Rectangle(brick.tileX, brick.tileY, 64, 32),
                            Color.White);
                        // Blue bricks add the armour overlay for their health, from 2 to 5.
                        if (brick.health > 1)
                        {
                            spriteBatch.Draw(blueBlock[brick.health], brick.position, Color.White);
                        }
                        spriteBatch.Draw(brickMask, brick.position, Color.White);
                        drawEye(brick, brick.position);
                    }
                    if (brick.bType == Brick.B_FIRE)
                    {
                        //draw fire brick
                        spriteBatch.Draw(fireBlock,
                            new Rectangle((int)brick.position.X, (int)brick.position.Y, 64, 32),
                            new Rectangle(brick.tileX, brick.tileY, 64, 32),
                            Color.White);
                        spriteBatch.Draw(brickMask, brick.position, Color.White);
                        drawEye(brick, brick.position);
                    }
                    if (brick.bType == Brick.B_STRONG)
                    {
                        //draw strong brick
                        spriteBatch.Draw(strongBlock, brick.position, Color.White);
                        spriteBatch.Draw(brickMask, brick.position, Color.White);
                        drawEye(brick, brick.position);
                    }
                    if (brick.bType == Brick.B_DIVER)
                    {
                        //draw diving brick
                        spriteBatch.Draw(divingBlock,
                            new Rectangle((int)brick.position.X, (int)brick.position.Y, 64, 32),
                            new Rectangle(brick.tileX, brick.tileY, 64, 32),
                            Color.White);
                        spriteBatch.Draw(brickMask, brick.position, Color.White);
                        drawEye(brick, brick.position);
                    }
                    if (brick.bType == Brick.B_3FIRE)
                    {
                        //draw 3 way fire brick
                        spriteBatch.Draw(fire3Block,
                            new Rectangle((int)brick.position.X, (int)brick.position.Y, 64, 32),
                            new Rectangle(brick.tileX, brick.tileY, 64, 32),
                            Color.White);
                        spriteBatch.Draw(brickMask, brick.position, Color.White);
                        // Triple-fire bricks always show eyes and skip the blink.
                        spriteBatch.Draw(eyes, brick.position, Color.White);
                    }
                    if (brick.bType == Brick.B_LIGHT)
                    {
                        //draw lightning brick
                        spriteBatch.Draw(lightBlock,
                            new Rectangle((int)brick.position.X, (int)brick.position.Y, 64, 32),
                            new Rectangle(brick.tileX, brick.tileY, 64, 32),
                            Color.White);
                        spriteBatch.Draw(brickMask, brick.position, Color.White);
                        drawEye(brick, brick.position);
                    }
                    if (brick.bType == Brick.B_SHAKER)
                    {
                        //draw Shaker brick
                        int rx = random.Next(5) - 2;
                        int ry = random.Next(5) - 2;
                        // Shakers jitter by -2 to 2 pixels in each direction on every draw; when
                        // paused they sit still.
                        if (paused)
                        {
                            rx = 0; ry = 0;
                        }
                        spriteBatch.Draw(shakerBlock,
                            new Rectangle((int)brick.position.X + rx, (int)brick.position.Y + ry, 64, 32),
                            new Rectangle(brick.tileX, brick.tileY, 64, 32),
                            Color.White);
                        spriteBatch.Draw(brickMask, brick.position + new Vector2(rx, ry), Color.White);
                        drawEye(brick, brick.position + new Vector2(rx, ry));
                    }
                }
            }
        }
 
        /// <summary>
        /// Draws the chunks of debris for destroyed blocks.
        /// </summary>
        public void drawDebris()
        {
            foreach (Debris debry in debris)
            {
                if (debry.alive)
                {
                    // Each piece draws a 16x16 region of its brick type's texture at the piece's
                    // tile offset; standard and blue pieces both use the level's brick texture.
                    if (debry.bType == Debris.B_STANDARD)
                    {
                        //draw debris for standard brick
                        spriteBatch.Draw(level.sbrick,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                    if (debry.bType == Debris.B_BLUE)
                    {
                        //draw debris for blue brick
                        spriteBatch.Draw(level.sbrick,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                    if (debry.bType == Debris.B_FIRE)
                    {
                        //draw debris for fire brick
                        spriteBatch.Draw(fireBlock,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                    if (debry.bType == Debris.B_STRONG)
                    {
                        //draw debris for super strong brick
                        spriteBatch.Draw(strongBlock,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                    if (debry.bType == Debris.B_DIVER)
                    {
                        //draw debris for diving brick
                        spriteBatch.Draw(divingBlock,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                    if (debry.bType == Debris.B_3FIRE)
                    {
                        //draw debris for 3 way brick
                        spriteBatch.Draw(fire3Block,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                    if (debry.bType == Debris.B_LIGHT)
                    {
                        //draw debris for lightning brick
                        spriteBatch.Draw(lightBlock,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                    if (debry.bType == Debris.B_SHAKER)
                    {
                        //draw debris for shaker brick
                        spriteBatch.Draw(shakerBlock,
                            new Rectangle((int)debry.position.X, (int)debry.position.Y, 16, 16),
                            new Rectangle(debry.tileX, debry.tileY, 16, 16),
                            Color.White);
                    }
                }
            }
        }
 
        /// <summary>
        /// Draw the background tiles.
        /// </summary>
        public void drawBackTiles()
        {
            // Draws 256-pixel tiles from the wrapped offset; five or six columns and three or four
            // rows, depending on the offset, cover 1280x720.
            for (float cX = gameState.tileOff.X; cX < 1280; cX += 256)
            {
                for (float cY = gameState.tileOff.Y; cY < 720; cY += 256)
                {
                    spriteBatch.Draw(level.backTiles, new Vector2(cX, cY), Color.White);
                }
            }
        }
 
        /// <summary>
        /// Draws the border around the game.
        /// </summary>
        public void drawBorder()
        {
            spriteBatch.Draw(level.border, new Vector2(0, 0), Color.White);
        }

        /// <summary>
        /// Draws the status screen at with text.
        /// </summary>
        public void drawStatus()
        {
            // normal game.
            if (gameState.gameType == gcon.GT_ARCADE)
            {
                // Arcade bar: score, health, level-stage and what is left of the goal, each
                // centred at a fixed x position.
                spriteBatch.Draw(level.status, new Vector2(128, 72), Color.White);
     
                CentreText(font, thePlayer.score.ToString(), 73, 325, Color.WhiteSmoke);
                CentreText(font, ((int)thePlayer.health).ToString() + "%", 73, 586, Color.White);
                CentreText(font, gameState.level.ToString() + " - " + gameState.stage.ToString(), 73, 780, Color.PapayaWhip);
                // A timed stage runs numNeeded down to -1 before it ends, so the value is shown
                // clamped at 0.
                int curNm = level.numNeeded;
                if (curNm < 0) curNm = 0;
                CentreText(font, curNm.ToString(), 73, 1092, Color.NavajoWhite);
            }

            // survival game.
            if (gameState.gameType == gcon.GT_SURVIVAL)
            {
                spriteBatch.Draw(level.status, new Vector2(128, 72), Color.White);
    
                CentreText(font, thePlayer.score.ToString(), 73, 325, Color.WhiteSmoke);
                CentreText(font, ((int)thePlayer.health).ToString() + "%", 73, 586, Color.White);
                CentreText(font, gameState.stage.ToString(), 73, 780, Color.PapayaWhip);
     
                // Survival shows blocks destroyed, since numNeeded starts at 0 and goes down by
                // one per break.
                CentreText(font, (0 - level.numNeeded).ToString(), 73, 1092, Color.NavajoWhite);
            }

            // versus game.
            if(gameState.gameType == gcon.GT_VERSUS)
            {
                spriteBatch.Draw(level.status, new Vector2(128, 72), Color.White);
    
                // Versus shows only the two health values.
                CentreText(font, ((int)thePlayer.health).ToString() + "%", 73, 441, Color.White);
                CentreText(font, ((int)otherPlayer.health).ToString() + "%", 73, 841, Color.White);
            }
        }
 
        /// <summary>
        /// Resets objects like blocks, power ups etc.
        /// </summary>
        public void resetObjects()
        {
            // vibrate off if still on
            GamePad.SetVibration(playerPad, 0, 0);

            //End any escilating weather effects
            level.raining = false;
 
            // The first ball for each bat comes after 30 frames. The scrolling accumulators, boss
            // and goal flags and stage timer are cleared, so each load method must set again
            // whatever its level uses.
            newBallCount = 30;
            newBallCount2 = 30;
            release = 0f;
            downCount = 0f;
            level.bossLevel = false;
            theBoss.alive = false;
            level.com_destroyNum = false;
            level.com_timer = false;
            level.minCount = 0;
 
            foreach (Brick b in bricks)
            {
                b.alive = false;
                // Every brick is killed, and its first blink is set 61 to 120 frames away.
                b.tilBlink = random.Next(60) + 61;
            }
            foreach (Ball b in balls)
            {
                b.active = false;
            }
            foreach (Lightning ltg in lightning)
            {
                ltg.active = false;
            }
            foreach (BadBullet fire in eBullets)
            {
                fire.alive = false;
            }
            foreach (Debris d in debris)
            {
                d.alive = false;
            }

            // All 100 spawn slots become 1 before a level overwrites its own ranges.
            for (int i = 0; i < 100; i++)
            {
                brickChoice[i] = 1;
            }
 
            //initialize POWER-UP values and what random power-up can appear
            thePlayer.powerUp = 0;
            thePlayer.beenHit = 0;
            thePlayer.pCount = 0;
            otherPlayer.powerUp = 0;
            otherPlayer.beenHit = 0;
            otherPlayer.pCount = 0;
            powerUp.position = new Vector2(0, 0);
            powerUp.active = false;
            // The first capsule appears after 1800 frames.
            powerUp.countDown = 1800;
            
            // Versus gives four types 25 slots each. The other modes give types 2, 3 and 4 twenty
            // slots each, type 5 ten, type 6 five, and type 1 the last 25. At full health
            // updatePowerUp draws only from 0-74, so type 5 then comes up 10 times in 75.
            if (gameState.gameType == gcon.GT_VERSUS)
            {
                setPower(2, 0, 24);
                setPower(1, 75, 99);
                setPower(3, 25, 49);
                setPower(4, 50, 74);
            }
            else
            {
                setPower(1, 75, 99);
                setPower(2, 0, 19);
                setPower(3, 20, 39);
                setPower(4, 40, 59);
                setPower(5, 60, 69);
                setPower(6, 70, 74);
            }
        }

        /// <summary>
        /// Sets all indexes to a certain block type from a start and end index.
        /// </summary>
        /// <param name="type">Type of block to set indexes to.</param>
        /// <param name="start">From index.</param>
        /// <param name="end">To index.</param>
        public void posBricks(int type, int start, int end)
        {
            // The range is inclusive, and start and end must stay within 0-99.
            for (int i = start; i <= end; i++)
            {
                brickChoice[i] = type;
            }
        }

        /// <summary>
        /// Sets all indexes to a certain POWER-UP type from a start and end index.
        /// </summary>
        /// <param name="type">Type of POWER-UP to set indexes to.</param>
        /// <param name="start">From index.</param>
        /// <param name="end">To index.</param>
        public void setPower(int type, int start, int end)
        {
            // The range is inclusive, and start and end must stay within 0-99.
            for (int i = start; i <= end; i++)
            {
                powChoice[i] = type;
            }
        }
 
        /// <summary>
        /// This takes in the text to centre, font to use, y-pos, x-centre point, colour.
        /// </summary>
        /// <param name="theFont"></param>
        /// <param name="theText"></param>
        /// <param name="Y"></param>
        /// <param name="X"></param>
        /// <param name="aCol"></param>
        public void CentreText(SpriteFont theFont, string theText, float Y, float X, Color aCol)
        {
            // Y comes before X in the parameters. The text is placed so its measured width is
            // centred on X: 200 pixels of text centred at 640 starts at 540.
            float len = theFont.MeasureString(theText).X;
            len = X - (len / 2f);
            spriteBatch.DrawString(theFont, theText, new Vector2(len, Y), aCol);
        }

        /// <summary>
        /// Plays sound effect indexed by aNum.
        /// </summary>
        /// <param name="aNum">Index of sound bank.</param>
        public void playSfx(int aNum)
        {
            // Plays the next instance of the effect and moves its counter through 0-9, so up to
            // ten copies of one effect can play at once. aNum must be 0 to 4, the effects that
            // have instances.
            sfxInstance[aNum, sfxCounter[aNum]].Play();
            sfxCounter[aNum]++;
            if (sfxCounter[aNum] >= 10) sfxCounter[aNum] = 0;
        }
    }
}
