/*
 * Level-type integer constants and a ball's public state fields, with a collision rectangle built
 * from position and sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlockVengeanceAlpha
{
    public class LevelTypes
    {
        public const int LT_KEEPNUM = 1;
        public const int LT_LEFT = 2;
        public const int LT_DOWN = 3;
        public const int LT_RIGHT = 4;
    }

    public class Ball
    {
        public bool active;
        public Vector2 position;
        public Vector2 velocity;
        public Texture2D sprite;
        public int vSide;
        public float speed;

        public Ball()
        {
        }

        public Rectangle hitBox()
        {
            // Position is truncated toward zero: (10.7, 5.2) with a 16x16 sprite gives
            // Rectangle(10, 5, 16, 16), and sprite must be set first.
            return new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
        }
    }
}
