/*
 * Checks rules that cut across the game: animation strip timing, how shots treat shielded and
 * unshielded players, how the trigger and the clicked right stick change firing, and what a second
 * touch does to a running power-up. The strip is first stepped by hand with chosen times, then
 * watched in a live grabber.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGame.Tests
{
    public class RuleTests
    {
        [Fact]
        public void AnimatedTexture_StepsThroughEqualFramesAtItsRateAndLoops()
        {
            GameRun.Play(AnimationSteps);
        }

        static IEnumerable<int> AnimationSteps(MainGame game, GameRun run)
        {
            // A 9-frame strip at 12 frames a second. Time adds up: 0.5/12 s stays on frame 0,
            // 3.5/12 s reaches frame 3, and 9.5/12 s runs past the ninth frame and loops back to
            // 0.
            var strip = new AnimatedSprite.AnimatedTexture(Vector2.Zero, game.Content, game.OctoEnemyAnamation, 9, 12);
            Assert.Equal(40, strip.FrameWidth);
            Assert.Equal(40, strip.FrameHeight);
            Assert.Equal(0, GameRun.Field<int>(strip, "frame"));
            strip.UpdateFrame(0.5f / 12);
            Assert.Equal(0, GameRun.Field<int>(strip, "frame"));
            strip.UpdateFrame(3f / 12);
            Assert.Equal(3, GameRun.Field<int>(strip, "frame"));
            strip.UpdateFrame(6f / 12);
            Assert.Equal(0, GameRun.Field<int>(strip, "frame"));

            // In the game, a grabber's strip plays while it flies.
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            game.spawnCryGrbLeft(1);
            var grabber = GameRun.Field<List<CrystalGrabber>>(game, "crystalGrabbers").Last();
            yield return 10;
            Assert.NotEqual(0, GameRun.Field<int>(grabber.anamatedSprite, "frame"));
        }

        [Fact]
        public void Shots_BounceOffRaisedShield_PushUnshieldedPlayer_TriggerSpreadsThem_StickInSlowsThem()
        {
            GameRun.Play(ShotSteps);
        }

        static IEnumerable<int> ShotSteps(MainGame game, GameRun run)
        {
            Player shooter = game.playerOne, target = game.playerTwo;
            GameRun.Pad(1, "start", 1);
            GameRun.Pad(2, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerTwo.hasStarted)) yield return frame;
            // Player two stands on player one's line of fire, at the right of the screen.
            target.position = new Vector2(1500, shooter.position.Y);
            float x = target.position.X;
            GameRun.Pad(1, "rightx", 1);
            // Waits at most 120 frames for the held stream of shots to push the unshielded player
            // two to the right.
            foreach (int frame in GameRun.Until(() => target.position.X > x, 120)) yield return frame;
            Assert.True(target.position.X > x, "the shots did not push player two");

            // A shield with a long counter must send shots back heading left, and player two's
            // head must never start to explode.
            target.shieldUp = true;
            target.shieldUpCounter = 1000;
            shooter.projectiles.Clear();
            for (int i = 0; i < 90 && !shooter.projectiles.Any(shot => shot.direction.X < 0); i++) yield return 1;
            Assert.Contains(shooter.projectiles, shot => shot.direction.X < 0);
            Assert.Equal(0, target.headExplodeCounter);

            // The first 10 frames let the trigger reach the game. Clearing then leaves only shots
            // fired with it held, and these must spread both up and down.
            GameRun.Pad(1, "righttrigger", 1);
            yield return 10;
            shooter.projectiles.Clear();
            yield return 15;
            Assert.Contains(shooter.projectiles, shot => shot.direction.Y > 0.2f);
            Assert.Contains(shooter.projectiles, shot => shot.direction.Y < -0.2f);

            GameRun.Pad(1, "righttrigger", 0);
            // Same pattern for the clicked right stick, whose shots must fly at 0.6 of the
            // projectile speed, within 0.5.
            GameRun.Pad(1, "rightstick", 1);
            yield return 10;
            shooter.projectiles.Clear();
            yield return 8;
            GameRun.Pad(1, "rightx", 0);
            Assert.NotEmpty(shooter.projectiles);
            Assert.All(shooter.projectiles, shot => Assert.InRange(shot.speed, 0.6f * shooter.projectileSpeed - 0.5f, 0.6f * shooter.projectileSpeed + 0.5f));
        }

        [Fact]
        public void PowerUps_TouchingAnActiveTimedOneAgainOnlyRestartsItsTimer()
        {
            GameRun.Play(RepeatSteps, bought: true);
        }

        static IEnumerable<int> RepeatSteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            PepperPowerUp.timeout = 500;
            float speed = player.speed;
            game.pepperPowerUps.Add(new PepperPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 20;
            // A second touch must not stack: speed rises by one modifier only. After the last wait
            // the pepper must be over, with speed back to its base.
            game.pepperPowerUps.Add(new PepperPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.Equal(speed + PepperPowerUp.playerSpeedModifier, player.speed);
            // 33 frames after the first pepper, 11 after the second: the restarted timer still runs.
            yield return 11;
            Assert.True(player.PepperPowerup);
            yield return 25;
            Assert.False(player.PepperPowerup);
            Assert.Equal(speed, player.speed);
        }
    }
}
