/*
 * Defines the plain data holders for a block-breaking game: integer codes for screens and game
 * modes, a per-session state record, bricks and the debris they leave, enemy bullets, lightning
 * strikes, a boss and level settings, plus the entry point that runs Game1. Each Brick setter
 * fills one brick kind's stats, and Debris.makeShrapnel copies a tile, position, velocity and kind
 * into a flying piece. Collision rectangles come from each object's position, truncated to whole
 * pixels. Boss and BadBullet size theirs from the held sprite, so that texture must be assigned
 * before hitBox is called. Bricks and lightning use fixed sizes instead.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
#endregion

namespace BlockVengeanceAlpha
{
    /// <summary>
    /// Integer codes for screens (GS_, 1 to 13) and game modes (GT_, 1 to 3); codes 1 to 8 and
    /// GT_ARCADE share values with the matching GameState constants.
    /// </summary>
    public class gcon
    {
        public const int GS_INGAME = 1;
        public const int GS_LOADLEVEL = 2;
        public const int GS_LEVELCOMPLETE = 3;
        public const int GS_GAMEOVER = 4;
        public const int GS_LASTLEVEL = 5;
        public const int GS_LOGOSCREEN = 6;
        public const int GS_PRESSSTART = 7;
        public const int GS_MARQUEE = 8;
        public const int GS_MARQSTART = 9;
        public const int GS_MENU1 = 10;
        public const int GS_PRELEVEL = 11;
        public const int GS_SHOWOTHERS = 12;
        public const int GS_DYING = 13;

        public const int GT_ARCADE = 1;
        public const int GT_SURVIVAL = 2;
        public const int GT_VERSUS = 3;

    }

    /// <summary>
    /// Per-session values; its constants repeat gcon's numbers, so gameSection compares equal
    /// against either set of codes.
    /// </summary>
    public class GameState
    {
        public const int GS_INGAME = 1;
        public const int GS_LOADLEVEL = 2;
        public const int GS_LEVELCOMPLETE = 3;
        public const int GS_GAMEOVER = 4;
        public const int GS_LASTLEVEL = 5;
        public const int GS_LOGOSCREEN = 6;
        public const int GS_PRESSSTART = 7;
        public const int GS_MARQUEE = 8;
        public const int GT_ARCADE = 1;

        public int score;
        /// <summary>
        /// A new session opens on the logo screen.
        /// </summary>
        public int gameSection = GS_LOGOSCREEN;
        public int gameType = GT_ARCADE;
        public int screenCount = 300;
        /// <summary>
        /// A session starts with five lives on level 1, stage 1.
        /// </summary>
        public int lives = 5;
        public int level = 1;
        public int stage = 1;
        /// <summary>
        /// Starts at zero, so the tile background begins unshifted.
        /// </summary>
        public Vector2 tileOff = new Vector2(0.0f, 0.0f);
    }

    public class Boss
    {
        public Texture2D sprite;
        public Texture2D eyes;
        public Texture2D mask;
        public bool alive;
        public Vector2 position;
        public Vector2 velocity;
        public float health;
        public float maxHealth;

        /// <summary>
        /// Size comes from the sprite texture, so a null sprite throws here. Example: position
        /// (10.7, 20.2) with a 128x64 sprite gives Rectangle(10, 20, 128, 64).
        /// </summary>
        public Rectangle hitBox()
        {
            return new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
        }
    }

    /// <summary>
    /// bType holds one of the B_ codes, written only by the set…Brick methods below.
    /// </summary>
    public class Brick
    {
        public const int B_STANDARD = 1;
        public const int B_BLUE = 2;
        public const int B_FIRE = 3;
        public const int B_STRONG = 4;
        public const int B_DIVER = 5;
        public const int B_3FIRE = 6;
        public const int B_LIGHT = 7;
        public const int B_SHAKER = 8;

        public int tileX;
        public int tileY;
        public bool alive;
        /// <summary>
        /// Starts at 100 per instance; none of the setters reset tilBlink or blink, so a reused
        /// Brick keeps its earlier values.
        /// </summary>
        public int tilBlink = 100;
        public int blink;
        public Vector2 position;
        public Vector2 velocity;
        public int health;
        public bool flashy;
        public bool flag1;
        public int bType;
        public int points;
        /// <summary>
        /// Amount each setter assigns; the strong brick is the only kind above 10.
        /// </summary>
        public float damage;

        /// <summary>
        /// Each setter marks the brick alive, places it at aPos with zero velocity and sets flag1.
        /// A standard brick takes 1 hit and scores 10.
        /// </summary>
        public void setStandardBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = tx;
            tileY = ty;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 1;
            flashy = false;
            bType = B_STANDARD;
            damage = 10.0f;
            flag1 = true;
            points = 10;
        }

        /// <summary>
        /// Blue brick: 5 health and 50 points; not flashy.
        /// </summary>
        public void setBlueBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = tx;
            tileY = ty;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 5;
            flashy = false;
            bType = B_BLUE;
            damage = 10.0f;
            flag1 = true;
            points = 50;
        }

        /// <summary>
        /// Fire brick: 1 health, flashy, 30 points.
        /// </summary>
        public void setFireBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = tx;
            tileY = ty;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 1;
            flashy = true;
            bType = B_FIRE;
            damage = 10.0f;
            flag1 = true;
            points = 30;
        }

        /// <summary>
        /// Strong brick: 20 health, damage 30 and 300 points, the highest of all kinds.
        /// </summary>
        public void setStrongBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = 0;
            tileY = 0;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 20;
            flashy = false;
            bType = B_STRONG;
            damage = 30.0f;
            flag1 = true;
            points = 300;
        }
        /// <summary>
        /// Diver brick: 1 health, flashy, 50 points.
        /// </summary>
        public void setDiverBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = tx;
            tileY = ty;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 1;
            flashy = true;
            bType = B_DIVER;
            damage = 10.0f;
            flag1 = true;
            points = 50;
        }

        /// <summary>
        /// Triple-fire brick: 1 health, flashy, 70 points.
        /// </summary>
        public void set3FireBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = tx;
            tileY = ty;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 1;
            flashy = true;
            bType = B_3FIRE;
            damage = 10.0f;
            flag1 = true;
            points = 70;
        }
        /// <summary>
        /// Lightning brick: 1 health, flashy, 100 points.
        /// </summary>
        public void setLightningBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = tx;
            tileY = ty;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 1;
            flashy = true;
            bType = B_LIGHT;
            damage = 10.0f;
            flag1 = true;
            points = 100;
        }

        /// <summary>
        /// Shaker brick: 1 health, not flashy, 50 points; its blast area comes from shakerBoom.
        /// </summary>
        public void setShakerBrick(int tx, int ty, Vector2 aPos)
        {
            tileX = tx;
            tileY = ty;
            alive = true;
            position = aPos;
            velocity = new Vector2(0.0f, 0.0f);
            health = 1;
            flashy = false;
            bType = B_SHAKER;
            damage = 10.0f;
            flag1 = true;
            points = 50;
        }
        /// <summary>
        /// Fixed 64x32 box, independent of any texture size.
        /// </summary>
        public Rectangle hitBox()
        {
            return new Rectangle((int)position.X, (int)position.Y, 64, 32);
        }

        /// <summary>
        /// Extends one brick width left and one brick height up, giving a 3x3-brick area centred on
        /// this brick. Example: a brick at (128, 64) yields (64, 32, 192, 96), covering x 64 to 256
        /// and y 32 to 128.
        /// </summary>
        public Rectangle shakerBoom()
        {
            return new Rectangle((int)position.X - 64, (int)position.Y - 32, 192, 96);
        }
    }
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game once Run returns.
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }

    /// <summary>
    /// Kind codes share values with Brick's, so a brick's bType can be passed straight to
    /// makeShrapnel.
    /// </summary>
    public class Debris
    {
        public const int B_STANDARD = 1;
        public const int B_BLUE = 2;
        public const int B_FIRE = 3;
        public const int B_STRONG = 4;
        public const int B_DIVER = 5;
        public const int B_3FIRE = 6;
        public const int B_LIGHT = 7;
        public const int B_SHAKER = 8;

        public int tileX;
        public int tileY;
        public bool alive;
        public Vector2 position;
        public Vector2 velocity;
        public int bType;

        /// <summary>
        /// Fields change only when aType is one of the eight codes; any other value leaves the
        /// piece as it was, including its alive flag. A B_BLUE input is stored with bType
        /// B_STANDARD; every other kind keeps its own code.
        /// </summary>
        public void makeShrapnel(int tx, int ty, Vector2 aPos, Vector2 aVel, int aType)
        {
            if (aType == B_STANDARD)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_STANDARD;
            }
            if (aType == B_BLUE)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_STANDARD;
            }
            if (aType == B_FIRE)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_FIRE;
            }
            if (aType == B_STRONG)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_STRONG;
            }
            if (aType == B_DIVER)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_DIVER;
            }
            if (aType == B_3FIRE)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_3FIRE;
            }
            if (aType == B_LIGHT)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_LIGHT;
            }

            if (aType == B_SHAKER)
            {
                tileX = tx;
                tileY = ty;
                alive = true;
                position = aPos;
                velocity = aVel;
                bType = B_SHAKER;
            }
        }
    }

    public class BadBullet
    {
        public Vector2 position;
        public Vector2 velocity;
        public Texture2D sprite;
        public Texture2D oSprite;
        public bool alive;
        public float damage;

        /// <summary>
        /// Sized from sprite, so sprite must be set before collision checks. A 16x16 sprite at
        /// (40.9, 5.0) gives Rectangle(40, 5, 16, 16).
        /// </summary>
        public Rectangle hitBox()
        {
            return new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
        }
    }

    public class Lightning
    {
        public bool active;
        public Vector2 position;
        public int life;
        public int aCount;

        /// <summary>
        /// A 12-pixel-wide column starting 10 pixels right of position and running 650 pixels
        /// downward. Example: position (100, 0) covers x 110 to 122 and y 0 to 650.
        /// </summary>
        public Rectangle hitBox()
        {
            return new Rectangle((int)position.X+10, (int)position.Y, 12, 650);
        }
    }

    /// <summary>
    /// Only fields. The empty constructor leaves numbers zero, flags false and textures null until
    /// the loader fills them.
    /// </summary>
    public class Level
    {
        public Texture2D border;
        public Texture2D status;
        public Texture2D backTiles;
        public Texture2D sbrick;
        public int type;
        public int numBricks;
        public int numNeeded;
        public int minCount;
        public int shotFrequency;
        public float shotSpeed;
        public int diveFrequency;
        public float diveSpeed;
        public Vector2 tileMove;
        public bool com_destroyNum;
        public bool com_timer;
        public float blockMove;
        public bool bossLevel;
        public bool raining;
        public Level()
        {}
    }
}
