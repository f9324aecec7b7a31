using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{

    class InvincibleBulletPowerUp : PowerUp
    {

        public float    speed;
        public Vector2  direction;

        // No timeout of its own: MainGame times this power-up with PepperPowerUp.timeout.

        public static int       projectileSpeedModifier;
        int defaultProjectileSpeedModifier = -10;

        public static int       playerSpeedModifier;
        int defaultPlayerSpeedModifier = 0;

        /// <summary>
        /// The metal spheres go through enemies, so they are fired more slowly.
        /// </summary>
        public static float     projectileFrequencyModifier;
        int defaultProjectileFrequencyModifier = 60;

        public InvincibleBulletPowerUp(MainGame game, Vector2 Position, Vector2 Directon, float speed)
        {
            position    = Position;
            direction   = Directon;
            sprite      = game.metelSpherePowerUp;
            powerUpType = powerUpTypes.InvincibleBullet;
            this.speed  = speed;

            projectileFrequencyModifier = defaultProjectileFrequencyModifier;
            projectileSpeedModifier     = defaultProjectileSpeedModifier;
            playerSpeedModifier         = defaultPlayerSpeedModifier;
        }
    }
}
