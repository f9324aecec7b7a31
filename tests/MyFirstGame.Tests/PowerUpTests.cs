/*
 * Checks power-ups in a bought game. They drift by velocity times speed, touching one removes it
 * and gives its effect, and each timed one runs out and leaves speed, shot speed and fire interval
 * as they were before. Volley holds the right stick just long enough to catch one firing, which
 * shows how many shots a power-up gives and which sprite they use.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace MyFirstGame.Tests
{
    public class PowerUpTests
    {
        [Fact]
        public void PowerUps_DriftAndGiveTheirEffectOnTouch_TimedOnesRunOutAndTakeTheirBonusBack()
        {
            GameRun.Play(PowerUpSteps, bought: true);
        }

        static IEnumerable<int> PowerUpSteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            // These timeouts are statics, cut to 300 so each timed power-up runs out inside the
            // 20-frame waits below. The base stats are taken first for AssertStats.
            PepperPowerUp.timeout = DoublePepperPowerUp.timeout = AgroShotsPowerUp.timeout = SpeedPowerUp.timeout = 300;
            float speed = player.speed, frequency = player.projectileFrequency;
            int projectileSpeed = player.projectileSpeed;

            var drifting = new ShieldPowerUp(game, new Vector2(900, 500), new Vector2(1, -0.5f), 2);
            game.shieldPowerUps.Add(drifting);
            yield return 10;
            // Velocity (1, -0.5) times speed 2 is 2 px right and 1 px up each frame, so 10 frames
            // give about (920, 490). The ranges allow for 9 to 11 frames.
            Assert.InRange(drifting.position.X, 900 + 2 * 9, 900 + 2 * 11);
            Assert.InRange(drifting.position.Y, 500 - 11, 500 - 9);

            // Laid on the player with no velocity, it is touched within two frames and must leave
            // the list.
            game.pepperPowerUps.Add(new PepperPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.Empty(game.pepperPowerUps);
            Assert.True(player.PepperPowerup);
            Assert.Equal(speed + PepperPowerUp.playerSpeedModifier, player.speed);
            Assert.Equal(projectileSpeed + PepperPowerUp.projectileSpeedModifier, player.projectileSpeed);
            Assert.Equal(frequency + PepperPowerUp.projectileFrequencyModifier, player.projectileFrequency);
            var volley = new List<Projectile>();
            foreach (int wait in Volley(player, volley)) yield return wait;
            Assert.Equal(2, volley.Count);
            Assert.All(volley, shot => Assert.Same(game.fireball, shot.sprite));
            yield return 20;
            Assert.False(player.PepperPowerup);
            AssertStats(player, speed, frequency, projectileSpeed);

            game.doublePeppers.Add(new DoublePepperPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.True(player.doublePepperPowerUp);
            foreach (int wait in Volley(player, volley)) yield return wait;
            // Three shots of the second fireball, against two of the first fireball for a single
            // pepper.
            Assert.Equal(3, volley.Count);
            Assert.All(volley, shot => Assert.Same(game.fireBall2, shot.sprite));
            yield return 20;
            Assert.False(player.doublePepperPowerUp);
            AssertStats(player, speed, frequency, projectileSpeed);

            game.agroShotsPowerUps.Add(new AgroShotsPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.True(player.agroShotsPowerUp);
            Assert.True(player.projectileFrequency < frequency, "an agro shot fires faster");
            // The shorter interval must also be copied into the fire timer's duration.
            Assert.Equal(player.projectileFrequency, player.projectileFrequencyTimer.timerDuration);
            yield return 20;
            Assert.False(player.agroShotsPowerUp);
            AssertStats(player, speed, frequency, projectileSpeed);

            game.InvincibleBulletPowerUps.Add(new InvincibleBulletPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.True(player.InvincBulletPowerUp);
            foreach (int wait in Volley(player, volley)) yield return wait;
            Assert.Single(volley);
            Assert.Same(game.metelSpherePowerUpProjectileSprite, volley[0].sprite);
            Assert.True(volley[0].invincible);
            yield return 20;
            Assert.False(player.InvincBulletPowerUp);
            AssertStats(player, speed, frequency, projectileSpeed);

            game.speedPowerUps.Add(new SpeedPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.True(player.speed > speed, "speed makes the player faster");
            yield return 20;
            Assert.False(player.SpeedPowerUp);
            AssertStats(player, speed, frequency, projectileSpeed);

            // Extra life, super bomb and shield are all laid on the player at once, and each must
            // take effect within the same two frames.
            int lives = player.lives, bombs = player.superBombs;
            game.extraLifePowerUps.Add(new ExtraLifePowerUp(game, player.position, Vector2.Zero, 0));
            game.superBombPowerUps.Add(new SuperBombPowerUp(game, player.position, Vector2.Zero, 0));
            game.shieldPowerUps.Add(new ShieldPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.Equal(lives + 1, player.lives);
            Assert.Equal(bombs + 1, player.superBombs);
            Assert.True(player.shieldUp && player.ShieldPowerUp);
        }

        /// <summary>
        /// Uses exact equality, so a power-up that takes back any other amount than it gave leaves
        /// a stat off.
        /// </summary>
        static void AssertStats(Player player, float speed, float frequency, int projectileSpeed)
        {
            Assert.Equal(speed, player.speed);
            Assert.Equal(frequency, player.projectileFrequency);
            Assert.Equal(projectileSpeed, player.projectileSpeed);
        }

        /// <summary>
        /// Holds the right stick until one volley is fired and hands back its shots.
        /// </summary>
        static IEnumerable<int> Volley(Player player, List<Projectile> volley)
        {
            // Both lists are cleared so older shots are not counted. The loop stops on the first
            // frame any shot shows, within 10 frames, so volley holds only shots fired together.
            volley.Clear();
            player.projectiles.Clear();
            GameRun.Pad(1, "rightx", 1);
            for (int i = 0; i < 10 && player.projectiles.Count == 0; i++) yield return 1;
            GameRun.Pad(1, "rightx", 0);
            volley.AddRange(player.projectiles);
        }
    }
}
