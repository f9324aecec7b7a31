/*
 * Defines an enemy that carries a per-instance random grab offset on the power crystal, plus
 * explosion timing fields and an explosion draw position. Both constructors first run setDefaults
 * and then set position, textures and, in the second, speed. setDefaults seeds a fresh random
 * generator from a static counter shared by every CrystalGrabber, so grabbers created one after
 * another get different offsets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{
    class CrystalGrabber : Sprite
    {

        /// <summary>
        /// Shared seed counter; it is incremented on each setDefaults call and wraps back to 1 once
        /// it passes 9000.
        /// </summary>
        static int seedForRandom;

         public float defaultSpeed = .42f;
        public enum entityTypes { Kamikaze, CrystalGrabber, none};
        public bool hasGrabbedCrystal;
        public entityTypes EntityType;



        public int defaultExplodeDownTime = 34;
        public int explodeCounter;
        public int explodeDownTime;
        public float speed;
        public Vector2 direction;

        public AnimatedSprite.AnimatedTexture explosion;
        public AnimatedSprite.AnimatedTexture anamatedSprite;
        public Vector2 offsetToGrabCrystal;

        public CrystalGrabber(MainGame game, Vector2 startPosition, AnimatedSprite.AnimatedTexture Explosion, AnimatedSprite.AnimatedTexture textureForAnamatedSprite)
        {
            setDefaults(game);
            
            position        = startPosition;
            explosion       = Explosion;
            anamatedSprite  = textureForAnamatedSprite;


        }

        /// <summary>
        /// Speed is assigned after setDefaults because setDefaults resets it to defaultSpeed.
        /// </summary>
        public CrystalGrabber(MainGame game, Vector2 startPosition, AnimatedSprite.AnimatedTexture Explosion, AnimatedSprite.AnimatedTexture textureForAnamatedSprite, float speed)
        {
            setDefaults(game);

            position        = startPosition;
            explosion       = Explosion;
            anamatedSprite  = textureForAnamatedSprite;
            this.speed      = speed;
        }


        /// <summary>
        /// Requires game.powerCrystal to exist, because the offset range is read from its
        /// rectangle.
        /// </summary>
        public void setDefaults(MainGame game) {
            speed           = defaultSpeed;
            EntityType      = entityTypes.CrystalGrabber;
            powerUpType     = powerUpTypes.none;
            sprite          = game.OctoEnemy;
            bulletCollision = false;
            playerCollision = false;
            direction       = new Vector2();
            explodeCounter  = 0;



            if (seedForRandom > 9000)
            {
                seedForRandom = 1;
            }

            System.Random getNext = new System.Random(seedForRandom++);
            // Random.Next excludes its upper bound, so the offset runs from minus half the sprite
            // size up to one less than the crystal size minus half the sprite size; with a sprite
            // 40 wide and a crystal 30 wide, X falls in -20..9.
            offsetToGrabCrystal = new Vector2(getNext.Next(-(sprite.Width / 2), game.powerCrystal.rectangle.Width - sprite.Width / 2),
                                                getNext.Next(-(sprite.Height / 2), game.powerCrystal.rectangle.Height - sprite.Height / 2));
            
            
            explodeDownTime = defaultExplodeDownTime;

        }

        /// <summary>
        /// Draws the explosion 20 left and 10 up from position.
        /// </summary>
        public Vector2 explosionSpritePosition
        {
            get
            {
                return new Vector2(position.X - 20, position.Y - 10);
            }
        }

    }
}
