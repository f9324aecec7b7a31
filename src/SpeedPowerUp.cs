/*
 * Defines the speed pickup, which changes only the player's speed. The constructor places it,
 * gives it its sprite and type, and writes +5 into the static playerSpeedModifier shared by every
 * instance. The static timeout likewise stays lowered once any trial-mode instance is made.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{

    class SpeedPowerUp : PowerUp
    {

        public float    speed;
        public Vector2  direction;

        public static float timeout = 20000;

        public static int       playerSpeedModifier;
        int defaultPlayerSpeedModifier = +5;

        public SpeedPowerUp(MainGame game, Vector2 Position, Vector2 Directon, float speed)
        {
            // Trial mode lowers the shared timeout to 5000, as the pepper and shield power-ups do.
            if (game.isTrialMode)
            {
                timeout = 5000;
            }

            position    = Position;
            direction   = Directon;
            sprite      = game.speedPowUpTex;
            powerUpType = powerUpTypes.Speed;
            this.speed  = speed;

            playerSpeedModifier = defaultPlayerSpeedModifier;
        }
    }
}
