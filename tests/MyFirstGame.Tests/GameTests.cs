/*
 * Plays whole scripted games through GameRun to check levels, both ways to game over, trial
 * against bought versions, power-up levels and quitting. Each step method is an iterator that acts
 * through virtual pads, xdotool key presses or reflection into MainGame, then yields how many
 * frames to wait. Screen checks capture a drawn frame, then count white pixels in a box or compare
 * one pixel with a placeholder texture's colour.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGame.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Calls MainGame's private spawnPowerUp with the same arguments apart from the type,
        /// including a Random seeded with 1, so each call can be repeated; the tests then look at
        /// which power-up list gained an item.
        /// </summary>
        static void SpawnPowerUp(MainGame game, Sprite.powerUpTypes type)
        {
            typeof(MainGame).GetMethod("spawnPowerUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(game, new object[] { 100000, type, new Random(1) });
        }

        [Fact]
        public void Levels_GrowWithTime_NewLevelSpawnsItsWaveChangesBackgroundAndHudShowsIt()
        {
            try
            {
                // Starting at 4.99 puts the game at level 4, just short of level 5, so the
                // level-up comes within the step's 60-frame wait.
                GameRun.Play(LevelSteps, startingLevel: 4.99);
            }
            finally
            {
                // Released even if the run fails, so the held key does not carry into later tests.
                GameRun.Keys("keyup KP_1");
            }
        }

        static IEnumerable<int> LevelSteps(MainGame game, GameRun run)
        {
            // Joined from the keyboard; trial mode brings wobble kamikazes in from level 4 on.
            GameRun.Keys("keydown KP_1");
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            GameRun.Keys("keyup KP_1");
            Assert.Equal(4, game.level);
            var grabbers = GameRun.Field<List<CrystalGrabber>>(game, "crystalGrabbers");
            // Counted before the level changes, so the new wave shows as growth in the list.
            int before = grabbers.Count;
            for (int i = 0; i < 60 && game.level == 4; i++) yield return 1;
            Assert.Equal(5, game.level);
            // Level 5's wave: 6 below, 3 on each side and 10 on each side.
            Assert.True(grabbers.Count >= before + 32, "grabbers: " + before + " -> " + grabbers.Count);

            // Capture asks Draw for the next frame; the loop yields until GameRun has filled it
            // in.
            run.Capture();
            while (run.frame == null) yield return 1;
            // The pixel must have the galaxy background's colour, showing that level 5 switched
            // the background.
            Assert.Equal(GameRun.Texel(game.backgroundGalixy), run.Pixel(700, 300));
            // More than 50 white pixels in this box near the top centre stand for the HUD's level
            // text.
            Assert.True(run.WhitePixels(game.viewport.Width / 2 - 12, game.safeBounds.Top + 23, 110, 30) > 50);

            // Thirty more frames must pass with no game over and no further level.
            yield return 30;
            Assert.False(game.gameOver);
            Assert.Equal(5, game.level);
        }

        [Fact]
        public void GameOver_CrystalCarriedOffTheTopResetsTheGame_StartBeginsANewOne()
        {
            GameRun.Play(CrystalOffTopSteps);
        }

        static IEnumerable<int> CrystalOffTopSteps(MainGame game, GameRun run)
        {
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            GameRun.Pad(1, "start", 0);
            PowerCrystal crystal = game.powerCrystal;
            Vector2 middle = crystal.CenterPosition;
            var grabbers = GameRun.Field<List<CrystalGrabber>>(game, "crystalGrabbers");
            // The crystal's bottom edge now sits 0.1 below the top of safeBounds, so the grabber's
            // lift should end the game within 60 frames.
            crystal.position.Y = game.safeBounds.Top - crystal.sprite.Height + 0.1f;
            game.spawnCryGrbLeft(1);
            CrystalGrabber grabber = grabbers[grabbers.Count - 1];
            // Put 3 units off its grab spot on each axis, so it latches almost at once.
            grabber.position = crystal.position + grabber.offsetToGrabCrystal + new Vector2(3, 3);
            for (int i = 0; i < 60 && !game.gameOver; i++) yield return 1;
            Assert.True(game.gameOver);
            Assert.Empty(game.players);
            Assert.False(game.playerOne.hasStarted);
            Assert.Empty(grabbers);
            // Game over must bring the crystal back to the centre it had before the test moved it.
            Assert.Equal(middle, crystal.CenterPosition);

            run.Capture();
            while (run.frame == null) yield return 1;
            // More than 300 white pixels in a 300 by 32 box at the screen's middle stand for the
            // game-over text.
            Assert.True(run.WhitePixels(game.viewport.Width / 2 - 146, game.viewport.Height / 2 - 12, 300, 32) > 300);

            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            Assert.False(game.gameOver);
            Assert.True(game.playerOne.hasStarted);
            // A new game gives player one the full iniLives again.
            Assert.Equal(game.playerOne.iniLives, game.playerOne.lives);
        }

        [Fact]
        public void GameOver_WhenEveryPlayerIsOutOfLives_ResetsPlayersEnemiesAndCrystal()
        {
            GameRun.Play(OutOfLivesSteps);
        }

        static IEnumerable<int> OutOfLivesSteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            // The first frame drawn in play sets the trial's lives; the test sets them after it.
            run.Capture();
            while (run.frame == null) yield return 1;
            Vector2 middle = game.powerCrystal.CenterPosition;
            // Raised by 100 so the reset can be seen to move it back.
            game.powerCrystal.position.Y -= 100;
            // With one life left and a kamikaze 5 units away, the next touch ends the game. Two
            // frames later lives, score, enemies and crystal must all be reset.
            player.lives = 1;
            player.score = 30;
            game.spawnKamBelow(3);
            var kamikazes = GameRun.Field<List<Kamikaze>>(game, "kamikazes");
            kamikazes[0].position = player.position + new Vector2(5, 5);
            yield return 2;
            Assert.True(game.gameOver);
            Assert.False(player.hasStarted);
            Assert.Equal(player.iniLives, player.lives);
            Assert.Equal(0, player.score);
            Assert.Empty(kamikazes);
            Assert.Equal(middle, game.powerCrystal.CenterPosition);
        }

        [Fact]
        public void Trial_UnboughtGameShowsUpgradeText_ThreeLives_QuarterLongPowerUps_NoDoublePepperBombOrExtraLife()
        {
            GameRun.Play(TrialSteps);
        }

        static IEnumerable<int> TrialSteps(MainGame game, GameRun run)
        {
            Assert.True(game.isTrialMode);
            GameRun.Pad(1, "start", 1);
            GameRun.Pad(2, "start", 1);
            // Both pads press start together, and the loop waits until both players have joined.
            foreach (int frame in GameRun.Until(() => game.numPlayersStarted == 2)) yield return frame;
            // Draw sets the trial's lives, so they are read once a frame has been drawn.
            run.Capture();
            while (run.frame == null) yield return 1;
            Assert.Equal(3, game.playerOne.lives);
            Assert.Equal(3, game.playerTwo.lives);
            // More than 500 white pixels in this box stand for the trial's upgrade text; the
            // bought run must find none in the same box.
            Assert.True(run.WhitePixels(game.safeBounds.Left + 100, game.safeBounds.Top + 250, 500, 40) > 500);

            // The bought run uses the same level 12 and gets all of these power-ups, so the empty
            // lists here come from trial mode.
            game.level = 12;
            foreach (Sprite.powerUpTypes type in new[] { Sprite.powerUpTypes.DoublePepper, Sprite.powerUpTypes.SuperBomb, Sprite.powerUpTypes.ExtraLife, Sprite.powerUpTypes.Pepper, Sprite.powerUpTypes.Speed, Sprite.powerUpTypes.AgroShot })
                SpawnPowerUp(game, type);
            Assert.Empty(game.doublePeppers);
            Assert.Empty(game.superBombPowerUps);
            Assert.Empty(game.extraLifePowerUps);
            Assert.NotEmpty(game.pepperPowerUps);
            // The spawns made in trial mode leave each of these static timeouts at 5000.
            Assert.Equal(5000, PepperPowerUp.timeout);
            Assert.Equal(5000, SpeedPowerUp.timeout);
            Assert.Equal(5000, AgroShotsPowerUp.timeout);
        }

        [Fact]
        public void FullVersion_BoughtThroughTheStandIn_FourPlayers18LivesAndEveryPowerUp()
        {
            GameRun.Play(FullVersionSteps, bought: true);
        }

        static IEnumerable<int> FullVersionSteps(MainGame game, GameRun run)
        {
            Assert.False(game.isTrialMode);
            // All four pads press start, and in the bought game all four players join with
            // iniLivesInNonTrialMode lives each.
            for (int pad = 1; pad <= 4; pad++) GameRun.Pad(pad, "start", 1);
            foreach (int frame in GameRun.Until(() => game.numPlayersStarted == 4)) yield return frame;
            Assert.Equal(4, game.players.Count);
            Assert.All(game.players, player => Assert.Equal(Player.iniLivesInNonTrialMode, player.lives));
            run.Capture();
            while (run.frame == null) yield return 1;
            // No white pixels at all where the trial shows its upgrade text.
            Assert.Equal(0, run.WhitePixels(game.safeBounds.Left + 100, game.safeBounds.Top + 250, 500, 40));

            game.level = 12;
            foreach (Sprite.powerUpTypes type in new[] { Sprite.powerUpTypes.DoublePepper, Sprite.powerUpTypes.SuperBomb, Sprite.powerUpTypes.ExtraLife, Sprite.powerUpTypes.Pepper })
                SpawnPowerUp(game, type);
            Assert.NotEmpty(game.doublePeppers);
            Assert.NotEmpty(game.superBombPowerUps);
            Assert.NotEmpty(game.extraLifePowerUps);
            // GameRun.Play set the timeouts to 20000, and spawns in a bought game leave them
            // there.
            Assert.Equal(20000, PepperPowerUp.timeout);
            Assert.Equal(20000, DoublePepperPowerUp.timeout);
        }

        [Fact]
        public void PowerUps_AppearOnlyFromTheirLevelOn()
        {
            GameRun.Play(PowerUpLevelSteps, bought: true);
        }

        static IEnumerable<int> PowerUpLevelSteps(MainGame game, GameRun run)
        {
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            // At the starting level, pepper and super bomb spawn nothing, while speed does.
            SpawnPowerUp(game, Sprite.powerUpTypes.Pepper);
            SpawnPowerUp(game, Sprite.powerUpTypes.SuperBomb);
            Assert.Empty(game.pepperPowerUps);
            Assert.Empty(game.superBombPowerUps);
            SpawnPowerUp(game, Sprite.powerUpTypes.Speed);
            Assert.NotEmpty(game.speedPowerUps);

            // At levelToAddPepPowerUp a pepper appears but a super bomb still does not, so the
            // bomb's level lies above it.
            game.level = game.levelToAddPepPowerUp;
            SpawnPowerUp(game, Sprite.powerUpTypes.Pepper);
            SpawnPowerUp(game, Sprite.powerUpTypes.SuperBomb);
            Assert.NotEmpty(game.pepperPowerUps);
            Assert.Empty(game.superBombPowerUps);
        }

        [Fact]
        public void Quit_EscapeClosesTheGame()
        {
            try
            {
                GameRun.Play(QuitSteps);
            }
            finally
            {
                GameRun.Keys("keyup Escape");
            }
        }

        static IEnumerable<int> QuitSteps(MainGame game, GameRun run)
        {
            // The run counts as finished once the game closes on its own.
            run.finished = true;
            GameRun.Keys("keydown Escape");
            // Escape is held for 120 frames. Closing the game ends the script before this point,
            // so the throw is reached only if the game is still running.
            yield return 120;
            throw new Exception("Escape did not close the game");
        }
    }
}
