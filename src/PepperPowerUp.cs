/*
 * Describes the pepper pickup and the shared effects it grants. All modifiers, the timeout and the
 * fireball texture are static, so building any PepperPowerUp overwrites them for every pepper. In
 * trial mode the timeout drops to 5000.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{

    public class PepperPowerUp : PowerUp
    {

        public float    speed;
        public Vector2  direction;

  
        /// <summary>
        /// In the shown code this is only ever lowered, to 5000 in trial mode.
        /// </summary>
        public static float timeout = 20000;

        public static int       projectileSpeedModifier;
        /// <summary>
        /// The instance defaults are copied into the static modifiers by loadDefaults.
        /// </summary>
        int defaultProjectileSpeedModifier = -4;

        public static int       playerSpeedModifier;
        int defaultPlayerSpeedModifier = +2;

        public static float          projectileFrequencyModifier;
        int defaultProjectileFrequencyModifier = 5;

        public static Texture2D projectileSprite;

        public PepperPowerUp(MainGame game, Vector2 Position, Vector2 Directon, float speed) {

            position         = Position;
            direction        = Directon;         
            this.speed       = speed;
            loadDefaults(game);

     
        }

        /// <summary>
        /// Trial mode changes the shared timeout, so it applies to every pepper, not just this one.
        /// </summary>
        public void loadDefaults(MainGame game)
        {
            if (game.isTrialMode)
            {
                timeout = 5000;
            }

            sprite              = game.habanerio;
            projectileSprite    = game.fireball;
            powerUpType         = powerUpTypes.Pepper;

            // An int default goes into a float field here, so 5 becomes 5f.
            projectileFrequencyModifier = defaultProjectileFrequencyModifier;
            projectileSpeedModifier     = defaultProjectileSpeedModifier;
            playerSpeedModifier         = defaultPlayerSpeedModifier;

       
        }
    }
}
