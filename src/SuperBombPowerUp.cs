using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{
    class SuperBombPowerUp : PowerUp
    {

        public float speed;
        public Vector2 direction;

        /// <summary>
        /// Picking it up adds one super bomb; it has no timeout and no modifiers.
        /// </summary>
        public SuperBombPowerUp(MainGame game, Vector2 Position, Vector2 Directon, float speed) {

            position = Position;
            direction = Directon;
            sprite = game.bomb;
            powerUpType = powerUpTypes.SuperBomb;
            this.speed = speed;

        }

    }
}
