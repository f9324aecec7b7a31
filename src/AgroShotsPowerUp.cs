using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{

    class AgroShotsPowerUp : PowerUp
    {

        public float    speed;
        public Vector2  direction;

        public static float timeout = 20000;

        public static int       projectileSpeedModifier;
        int defaultProjectileSpeedModifier = +6;

        public static int       playerSpeedModifier;
        int defaultPlayerSpeedModifier = 0;

        /// <summary>
        /// Negative, so the shot timer runs shorter and the player fires faster.
        /// </summary>
        public static float     projectileFrequencyModifier;
        int defaultProjectileFrequencyModifier = -35;

        public AgroShotsPowerUp(MainGame game, Vector2 Position, Vector2 Directon, float speed)
        {
            // Trial mode lowers the shared timeout to 5000, as the pepper and shield power-ups do.
            if (game.isTrialMode)
            {
                timeout = 5000;
            }

            position    = Position;
            direction   = Directon;
            sprite      = game.argoShot;
            powerUpType = powerUpTypes.AgroShot;
            this.speed  = speed;

            projectileFrequencyModifier = defaultProjectileFrequencyModifier;
            projectileSpeedModifier     = defaultProjectileSpeedModifier;
            playerSpeedModifier         = defaultPlayerSpeedModifier;
        }
    }
}
