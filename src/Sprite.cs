/*
 * Base for the game's drawn objects, power-ups included: a top-left position and a texture, from
 * which the bounds and the centre are worked out, plus collision flags and a power-up kind.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{
    public class Sprite
    {
        public enum powerUpTypes { none, Pepper, DoublePepper, AgroShot, InvincibleBullet, SuperBomb, Shield, Speed, ExtraLife };

        public Vector2      position;
        public Texture2D    sprite;
        public bool         bulletCollision;
        public bool         playerCollision;
        public powerUpTypes powerUpType;

        public Rectangle rectangle
        {
            get
            {
                // The casts drop the position's fractions, and the size comes from the texture.
                return new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
            }
        }

        /// <summary>
        /// The middle of the sprite; setting it moves position so the sprite is centred there.
        /// </summary>
        public Vector2 CenterPosition
        {
            get
            {
                return new Vector2(position.X + sprite.Width / 2, position.Y + sprite.Height / 2);
            }
            set
            {
                // Halves use integer division: a 33-wide sprite centred at x 100 sits at x 84, and
                // reading the centre back gives 100.
                position = new Vector2(value.X - sprite.Width / 2, value.Y - sprite.Height / 2);
            }
        }
    }
}
