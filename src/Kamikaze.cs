/*
 * Sets up a basic kamikaze enemy with the kamikaze texture, a fixed starting speed of .55,
 * collision flags cleared and an explosion countdown of 34. It also picks a random starting wobble
 * angle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace MyFirstGame
{
    class Kamikaze : Sprite
    {

        public float defaultSpeed = .55f;
        public int defaultExplodeDownTime = 34;
        public float speed;
        public Vector2 direction;
        public double wobbleRad;

        public AnimatedSprite.AnimatedTexture explosion;
        public AnimatedSprite.AnimatedTexture anamatedSprite;
        public int explodeCounter;
        public int explodeDownTime;

        public Kamikaze(MainGame game, Vector2 startPosition, AnimatedSprite.AnimatedTexture Explosion,AnimatedSprite.AnimatedTexture textureForAnamatedSprite)
        {
            // Next(6) gives an integer from 0 to 5, stored as the starting angle.
            wobbleRad       = new System.Random().Next(6);
            sprite          = game.kamakizeTex;
            powerUpType     = powerUpTypes.none;
            speed           = defaultSpeed;
            anamatedSprite  = textureForAnamatedSprite;
            position        = startPosition;
            bulletCollision = false;
            playerCollision = false;
            direction       = new Vector2();
            explosion       = Explosion;
            explodeCounter  = 0;
            explodeDownTime = defaultExplodeDownTime;

        }
        /// <summary>
        /// The explosion is drawn at the enemy's own top-left position.
        /// </summary>
        public Vector2 explosionSpritePosition
        {
            get
            {
                return new Vector2(position.X, position.Y);
            }
        }

    }
}
