/*
 * Describes the shield pickup and the shared modifiers that come with it. Each constructor writes
 * the static modifiers and, in trial mode, cuts the shared timeout to 5000, which affects every
 * shield pickup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{

    class ShieldPowerUp : PowerUp
    {

        public float speed;
        public Vector2 direction;

        /// <summary>
        /// The shield duration is static, so it is shared by all shield pickups.
        /// </summary>
        public static float shieldTime = 500;
        public static float timeout = 20000;


        public static int projectileSpeedModifier;
        int defaultProjectileSpeedModifier = -5;

        public static int playerSpeedModifier;
        int defaultPlayerSpeedModifier = +2;

        public static float projectileFrequencyModifier;
        /// <summary>
        /// A large negative frequency change; Player.projectileFrequency keeps the timer from going
        /// below 10.
        /// </summary>
        int defaultProjectileFrequencyModifier = -70;

        public ShieldPowerUp(MainGame game, Vector2 Position, Vector2 Directon, float speed)
        {

            if (game.isTrialMode)
            {
                timeout = 5000;
            }

            position   = Position;
            direction  = Directon;
            sprite     = game.shieldPowUpTex;
            powerUpType = powerUpTypes.Shield;
            this.speed = speed;

            projectileFrequencyModifier = defaultProjectileFrequencyModifier;
            projectileSpeedModifier = defaultProjectileSpeedModifier;
            playerSpeedModifier     = defaultPlayerSpeedModifier;

        }

    }
}
