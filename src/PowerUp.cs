/*
 * Power-up type codes and a power-up's public state, with a collision rectangle the size of its
 * sprite at its position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlockVengeanceAlpha
{
    public class PowerUp
    {
        public const int POW_HEALTH = 1;
        public const int POW_3WAY = 2;
        public const int POW_MAGNET = 3;
        public const int POW_RAPID = 4;
        public const int POW_SHIELD = 5;
        public const int POW_SUPERBALL = 6;

        public Texture2D sprite;
        public bool active;
        public int countDown;
        /// <summary>
        /// New instances start as the health type unless type is reassigned.
        /// </summary>
        public int type = POW_HEALTH;
        public Vector2 position;
        public Vector2 velocity;

        public PowerUp()
        {
        }

        public Rectangle hitBox()
        {
            // Needs sprite set; a fractional position is truncated toward zero.
            return new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
        }
    }
}
