/*
 * Sets up a wobbling kamikaze enemy. Both constructors call setDefualts first, which sets the
 * texture, collision flags, explosion countdown, speed and a random wobble angle taken from the
 * game's shared random generator. One constructor then adds an extra amount to the default speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{
    class WobbleKamikaze : Sprite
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


        /// <summary>
        /// Because setDefualts resets speed to .55 first, the final speed is .55 plus speedAdd: a
        /// speedAdd of .2 gives .75.
        /// </summary>
        public WobbleKamikaze(MainGame game, Vector2 startPosition, AnimatedSprite.AnimatedTexture Explosion, AnimatedSprite.AnimatedTexture textureForAnamatedSprite, float speedAdd)
        {
         
            setDefualts(game);

            anamatedSprite  = textureForAnamatedSprite;
            position        = startPosition;
            explosion       = Explosion;
            speed           += speedAdd;


        } 
        public WobbleKamikaze(MainGame game, Vector2 startPosition, AnimatedSprite.AnimatedTexture Explosion, AnimatedSprite.AnimatedTexture textureForAnamatedSprite)
        {

            setDefualts(game);
            anamatedSprite  = textureForAnamatedSprite;
            position        = startPosition;
            explosion       = Explosion;


        }

        public void setDefualts(MainGame game) 
        {
            // Draws from game.random1, the game's shared generator, so values keep coming from one
            // sequence; Next(6) gives an integer from 0 to 5.
            wobbleRad       = game.random1.Next(6);
            sprite          = game.kamakizeTex;
            powerUpType     = powerUpTypes.none;
            speed           = defaultSpeed;
            bulletCollision = false;
            playerCollision = false;
            direction       = new Vector2();
            explodeCounter  = 0;
            explodeDownTime = defaultExplodeDownTime;

        }

        /// <summary>
        /// The explosion is drawn at the enemy's top-left position.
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
