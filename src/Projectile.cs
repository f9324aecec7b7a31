/*
 * Defines a moving shot with a position, a direction and a speed that never drops below .7.
 * Without a sprite, its bounds and center fall back to a 20x20 box. Its pixel data is read from
 * the texture on first access and then kept. The last constructor splits a movement vector into a
 * unit direction and a length.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{
    public class Projectile
    {
        public const int defaultSpeed = 18;

        public Vector2 position;
        public Rectangle rectangle
        {
            get
            {
                // A null sprite gives a 20x20 box at position, matching the +10 fallback in
                // CenterPosition.
                if (sprite != null)
                {
                    return new Rectangle((int)position.X, (int)position.Y, sprite.Width, sprite.Height);
                }
                else
                {
                    return new Rectangle((int)position.X, (int)position.Y, 20, 20);
                }

            }
        }

        public Vector2 CenterPosition
        {
            get
            {
                if (sprite != null)
                {
                    return new Vector2(position.X + sprite.Width / 2, position.Y + sprite.Height / 2);
                }
                else
                {
                    return new Vector2(position.X + 10, position.Y + 10);
                }
            }
        }
        public Vector2 direction;
        public Texture2D sprite;
        private Color[] _spriteTextureData;
        public bool hasHitShield;
        private float _speed;

        /// <summary>
        /// The first read with a sprite copies its pixels; later reads return the same array. With
        /// no sprite it returns null.
        /// </summary>
        public Color[] spriteTextureData
        {
            get
            {
                if (_spriteTextureData == null && sprite != null)
                {
                    _spriteTextureData = new Color[sprite.Width * sprite.Height];
                    sprite.GetData<Color>(_spriteTextureData);
                }
                return _spriteTextureData;
            }
        }



       

       /// <summary>
       /// Any value below .7, including zero or a negative, is stored as .7.
       /// </summary>
       public float speed
        {
            get
            {
                return _speed;
            }
            set
            {
                if (value < .7f) 
                {
                    _speed = .7f;
                }
                else
                {
                    _speed = value;
                }
            }

        }

       public bool invincible;

        public Projectile(MainGame game, Vector2 pos, Vector2 projectileDirection)
        {
            position = pos;
            direction = projectileDirection;
            sprite = game.playerBullet;
            // Goes through the speed setter, so the .7 floor applies to every constructor.
            speed = defaultSpeed;
        }

        public Projectile(MainGame game, Vector2 pos, Vector2 projectileDirection, Texture2D Sprite, int projectileSpeed)
        {

            position = pos;
            direction = projectileDirection;
            sprite = Sprite;
            // An int speed of 0 is stored as .7.
            speed = projectileSpeed;
        }

        public Projectile(MainGame game, Vector2 pos, Vector2 projectileDirection, Texture2D Sprite, int projectileSpeed,bool isInvincible)
        {

            position = pos;
            direction = projectileDirection;
            sprite = Sprite;
            speed = projectileSpeed;
            invincible = isInvincible;
        }

        //Sets the direction to the vector length of (movementVector.X,movementVector.Y) ;
        public Projectile(MainGame game, Vector2 pos,  Texture2D Sprite, Vector2 movementVector, bool isInvincible)
        {
            position = pos;
            direction.X = movementVector.X ;
            direction.Y = movementVector.Y ;
            // After normalising, direction has length 1 and speed takes the vector's length, so
            // (3,4) becomes direction (0.6,0.8) with speed 5, and direction times speed gives the
            // original vector back.
            direction.Normalize();
            sprite = Sprite;
            speed = movementVector.Length();
            invincible = isInvincible;
        }


      






    }
}
