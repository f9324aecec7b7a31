/*
 * Sets up a falling extra-life pickup: it takes the game's one-up texture and the ExtraLife
 * power-up type, and keeps the given direction and speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{
    class ExtraLifePowerUp : PowerUp
    {

        public float speed;
        public Vector2 direction;

        public ExtraLifePowerUp(MainGame game, Vector2 Position, Vector2 Directon, float speed) {

            position = Position;
            direction = Directon;
            sprite = game.oneUpTex;
            powerUpType = powerUpTypes.ExtraLife;
            this.speed = speed;


        }

    }
}
