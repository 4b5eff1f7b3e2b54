/*
 * Public state fields for a bat, plus a collision rectangle at its truncated position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlockVengeanceAlpha
{
    public class Bat
    {
        public Vector2 position;
        public Texture2D sprite;
        public int score;
        public float health;
        public int powerUp;
        public int pCount;
        public int beenHit;

        public Bat()
        {
        }

        public Rectangle hitBox()
        {
            // Sprite must be assigned before calling, since its width and height give the
            // rectangle size.
            return new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
        }
    }
}
