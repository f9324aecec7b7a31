/*
 * Plays scripted pad and keyboard input into a running game to check how players join, move and
 * shoot. Each fact hands a steps iterator to GameRun.Play, and every number the iterator yields is
 * a count of frames to wait before the next input or assertion. Pad calls take a pad number, a
 * control name and a value. Game state is read or changed directly between frames.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGame.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void Join_StartOnPadOrNumPadBringsPlayerInWithHud_TrialStopsAtTwo()
        {
            try
            {
                GameRun.Play(JoinSteps);
            }
            finally
            {
                // Released here as well, because an assertion that throws before the keyup in the
                // steps would leave keypad 1 held for whatever runs next.
                GameRun.Keys("keyup KP_1");
            }
        }

        static IEnumerable<int> JoinSteps(MainGame game, GameRun run)
        {
            GameRun.Pad(2, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerTwo.hasStarted)) yield return frame;
            GameRun.Pad(2, "start", 0);
            Assert.True(game.playerTwo.hasStarted);
            Assert.Contains(game.playerTwo, game.players);
            Assert.False(game.gameOver);

            GameRun.Keys("keydown KP_1");
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            GameRun.Keys("keyup KP_1");
            Assert.True(game.playerOne.hasStarted);
            Assert.Contains(game.playerOne, game.players);

            // Play runs without bought set, so a third pad's start must be refused and the count
            // must stay at two.
            GameRun.Pad(3, "start", 1);
            yield return 10;
            Assert.False(game.playerThree.hasStarted);
            Assert.Equal(2, game.numPlayersStarted);

            // The screenshot appears in run.frame only on a later frame, so the loop waits for it
            // one frame at a time.
            run.Capture();
            while (run.frame == null) yield return 1;
            Rectangle safe = game.safeBounds;
            // Lives, super bombs and score are written in blue under each started player's name.
            Assert.True(BluePixels(run, safe.Left, safe.Top + 40) > 100);
            Assert.True(BluePixels(run, safe.Right - 300, safe.Top + 40) > 100);
            // With only two players in, the box at the bottom left must hold no blue at all.
            Assert.Equal(0, BluePixels(run, safe.Left, safe.Bottom - 120));
        }

        /// <summary>
        /// Counts strongly blue pixels in a box 190 wide and 110 high that starts 60 px right of
        /// left. That is 20900 pixels checked, and the HUD checks want more than 100 of them.
        /// </summary>
        static int BluePixels(GameRun run, int left, int top)
        {
            int count = 0;
            for (int y = top; y < top + 110; y++)
                for (int x = left + 60; x < left + 250; x++)
                    if (run.Pixel(x, y).B > 180 && run.Pixel(x, y).R < 60 && run.Pixel(x, y).G < 60) count++;
            return count;
        }

        [Fact]
        public void Move_LeftStickMovesPlayerInsideScreen_WrapsWhileStickHeldIn_KeysMoveToo()
        {
            try
            {
                GameRun.Play(MoveSteps);
            }
            finally
            {
                GameRun.Keys("keyup Right keyup s");
            }
        }

        static IEnumerable<int> MoveSteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            Vector2 start = player.position;

            GameRun.Pad(1, "leftx", 1);
            foreach (int frame in GameRun.Until(() => player.position.X >= start.X + 100)) yield return frame;
            GameRun.Pad(1, "leftx", 0);
            Assert.True(player.position.X >= start.X + 100);
            Assert.Equal(start.Y, player.position.Y);

            GameRun.Pad(1, "lefty", -1);
            GameRun.Pad(1, "leftx", -1);
            // Held up and left for 40 frames, the player must stop exactly at the top-left corner
            // rather than leave the screen.
            yield return 40;
            Assert.Equal(Vector2.Zero, player.position);

            GameRun.Pad(1, "lefty", 0);
            // With the stick clicked in and still pushed left, the player at X = 0 must wrap
            // round. X then passes half the width and lands within 100 px of the right edge.
            GameRun.Pad(1, "leftstick", 1);
            foreach (int frame in GameRun.Until(() => player.position.X > game.viewport.Width / 2)) yield return frame;
            GameRun.Pad(1, "leftx", 0);
            GameRun.Pad(1, "leftstick", 0);
            Assert.InRange(player.position.X, game.viewport.Width - 100, game.viewport.Width);

            // Walks back left so the Right key below has room for three speeds of movement before
            // the edge.
            GameRun.Pad(1, "leftx", -1);
            yield return 40;
            GameRun.Pad(1, "leftx", 0);
            yield return 10;
            float x = player.position.X;
            GameRun.Keys("keydown Right");
            foreach (int frame in GameRun.Until(() => player.position.X >= x + 3 * player.speed)) yield return frame;
            GameRun.Keys("keyup Right");
            Assert.True(player.position.X >= x + 3 * player.speed);

            float y = game.playerTwo.position.Y;
            // The s key moves player two, who never joined in this test, down by at least three
            // times its speed.
            GameRun.Keys("keydown s");
            foreach (int frame in GameRun.Until(() => game.playerTwo.position.Y >= y + 3 * game.playerTwo.speed)) yield return frame;
            GameRun.Keys("keyup s");
            Assert.True(game.playerTwo.position.Y >= y + 3 * game.playerTwo.speed);
        }

        [Fact]
        public void Shoot_RightStickFiresOnFireRateTimer_ShotThatHitsEnemyBlowsItUpAndScores10()
        {
            GameRun.Play(ShootSteps);
        }

        static IEnumerable<int> ShootSteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            // Spawned grabbers are cleared so none can take shots or change the score during the
            // checks.
            GameRun.Field<List<CrystalGrabber>>(game, "crystalGrabbers").Clear();

            GameRun.Pad(1, "rightx", 1);
            yield return 30;
            GameRun.Pad(1, "rightx", 0);
            // 30 frames at 60 a second is 500 ms: one shot each 65 ms is 7 or 8 shots, give or take
            // the frame or two a pad takes to reach the game; one a frame would be 30.
            Assert.InRange(player.projectiles.Count, 5, 10);
            Projectile shot = player.projectiles.Last();
            Assert.Same(game.playerShot, shot.sprite);
            Assert.Equal(new Vector2(1, 0), shot.direction);
            Assert.True(shot.position.X > player.position.X);

            // Set 400 px straight ahead on the player's line, with the 7-frame explosion strip and
            // the 14-frame enemy strip, both at 12 frames a second.
            var grabber = new CrystalGrabber(game, new Vector2(player.position.X + 400, player.position.Y),
                new AnimatedSprite.AnimatedTexture(Vector2.Zero, game.Content, game.explosionStrip, 7, 12),
                new AnimatedSprite.AnimatedTexture(Vector2.Zero, game.Content, game.OctoEnemyAnamation2, 14, 12));
            var grabbers = GameRun.Field<List<CrystalGrabber>>(game, "crystalGrabbers");
            grabbers.Add(grabber);
            int score = player.score;
            GameRun.Pad(1, "rightx", 1);
            for (int i = 0; i < 30 && !grabber.bulletCollision; i++) yield return 1;
            GameRun.Pad(1, "rightx", 0);
            Assert.True(grabber.bulletCollision);
            Assert.Equal(score + 10, player.score);
            // After 40 more frames, which is longer than seven explosion frames at 12 a second,
            // the grabber must be gone from the list.
            yield return 40;
            Assert.DoesNotContain(grabber, grabbers);

            // One shot that meets player two and an enemy at once goes, and only that shot.
            GameRun.Pad(2, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerTwo.hasStarted)) yield return frame;
            game.playerTwo.position = new Vector2(400, 800);
            grabber = new CrystalGrabber(game, new Vector2(450, 800),
                new AnimatedSprite.AnimatedTexture(Vector2.Zero, game.Content, game.explosionStrip, 7, 12),
                new AnimatedSprite.AnimatedTexture(Vector2.Zero, game.Content, game.OctoEnemyAnamation2, 14, 12));
            grabbers.Add(grabber);
            // This shot, heading right, sits between player two at (400, 800) and the grabber at
            // (450, 800). The other shot, far off at (1500, 200) and heading down, touches
            // nothing.
            var both = new Projectile(game, new Vector2(440, 810), game.playerShot, new Vector2(1, 0), false);
            var other = new Projectile(game, new Vector2(1500, 200), game.playerShot, new Vector2(0, 1), false);
            player.projectiles.Clear();
            player.projectiles.Add(both);
            player.projectiles.Add(other);
            score = player.score;
            yield return 1;
            Assert.True(grabber.bulletCollision);
            Assert.Equal(score + 10, player.score);
            Assert.Equal(new[] { other }, player.projectiles);
        }
    }
}
