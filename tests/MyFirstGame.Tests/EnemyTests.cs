/*
 * Plays scripted rounds of the real game through GameRun to check enemy behaviour, the death sound
 * and the super bomb. Each step method is an iterator: it acts on the game or on a virtual pad,
 * then yields how many frames GameRun lets pass before its next step. It reaches the game's
 * private enemy lists by reflection. Each round begins by pressing start on pad 1 and waiting
 * until player one has started.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace MyFirstGame.Tests
{
    public class EnemyTests
    {
        [Fact]
        public void Enemies_GrabberLatchesOnAndLiftsCrystal_KamikazesHomeIn_TouchCostsLifeAndRespawnsShielded()
        {
            GameRun.Play(EnemySteps);
        }

        static IEnumerable<int> EnemySteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            // These are the game's own lists, so enemies spawned later show up in them and can be
            // picked out by index.
            var grabbers = GameRun.Field<List<CrystalGrabber>>(game, "crystalGrabbers");
            var kamikazes = GameRun.Field<List<Kamikaze>>(game, "kamikazes");
            var wobblers = GameRun.Field<List<WobbleKamikaze>>(game, "wobbleKamikazes");
            // Emptied so the one grabber spawned next sits at index 0.
            grabbers.Clear();

            game.spawnCryGrbLeft(1);
            CrystalGrabber grabber = grabbers[0];
            PowerCrystal crystal = game.powerCrystal;
            // Put 60 units left of its grab spot so it must travel to the crystal before latching
            // on; the loop gives it up to 60 frames to do so.
            grabber.position = crystal.position + grabber.offsetToGrabCrystal + new Vector2(-60, 0);
            float crystalY = crystal.position.Y;
            for (int i = 0; i < 60 && !grabber.hasGrabbedCrystal; i++) yield return 1;
            Assert.True(grabber.hasGrabbedCrystal);
            yield return 30;
            // Thirty frames after latching, the crystal must have risen by more than 0.3.
            Assert.True(crystal.position.Y < crystalY - 0.3f, "the crystal was not lifted");
            // The grabber is placed on its offset before it lifts the crystal, one step behind.
            Assert.InRange(Vector2.Distance(crystal.position + grabber.offsetToGrabCrystal, grabber.position), 0, 0.1f);

            game.spawnKamBelow(1);
            game.spawnWobKamBelow(1);
            Kamikaze kamikaze = kamikazes[0];
            WobbleKamikaze wobbler = wobblers[0];
            // Each enemy starts at a known distance, so being closer 20 frames later shows that it
            // homes in.
            kamikaze.position = player.position + new Vector2(600, 400);
            wobbler.position = player.position + new Vector2(0, 900);
            float kamikazeDistance = Vector2.Distance(kamikaze.position, player.position);
            float wobblerDistance = Vector2.Distance(wobbler.position, player.position);
            // The wobble circles about 31 frames a turn, so over 20 frames the homing wins.
            yield return 20;
            Assert.True(Vector2.Distance(kamikaze.position, player.position) < kamikazeDistance);
            Assert.True(Vector2.Distance(wobbler.position, player.position) < wobblerDistance);

            int lives = player.lives;
            // Up to 300 frames for either enemy to touch the player, and that touch must cost
            // exactly one life.
            for (int i = 0; i < 300 && !player.playerCollision; i++) yield return 1;
            Assert.True(player.playerCollision, "no enemy reached the player");
            Assert.Equal(lives - 1, player.lives);
            Assert.True(kamikaze.playerCollision || wobbler.playerCollision);

            // Moved away from its start so the respawn can be seen to put it back. After 62 frames
            // the player must be at startPosition, with the collision cleared and the shield up.
            player.position = new Vector2(900, 900);
            yield return 62;
            Assert.False(player.playerCollision);
            Assert.Equal(player.startPosition, player.position);
            Assert.True(player.shieldUp);
        }

        [Fact]
        public void Sound_PlayerDeathPlaysXactCueExplosion6()
        {
            GameRun.Play(SoundSteps);
        }

        static IEnumerable<int> SoundSteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            // Shots play their sound effect as they are fired.
            GameRun.Pad(1, "rightx", 1);
            yield return 10;
            GameRun.Pad(1, "rightx", 0);
            game.spawnKamBelow(1);
            var kamikazes = GameRun.Field<List<Kamikaze>>(game, "kamikazes");
            // Placed 5 units from the player, so the very next frame counts a touch.
            kamikazes[kamikazes.Count - 1].position = player.position + new Vector2(5, 5);
            yield return 1;
            Assert.True(player.playerCollision);
            var engine = GameRun.Field<AudioEngine>(game, "audioEngine");
            // The playing cues are read from the AudioEngine's private ActiveCues list, and one of
            // them must be explosion6, still playing.
            var activeCues = GameRun.Field<List<Cue>>(engine, "ActiveCues");
            Assert.Contains(activeCues, cue => cue.Name == "explosion6" && cue.IsPlaying);
        }

        [Fact]
        public void SuperBomb_RightShoulderWithBombBlowsUpEveryEnemyAndScores42()
        {
            GameRun.Play(BombSteps, bought: true);
        }

        static IEnumerable<int> BombSteps(MainGame game, GameRun run)
        {
            Player player = game.playerOne;
            GameRun.Pad(1, "start", 1);
            foreach (int frame in GameRun.Until(() => game.playerOne.hasStarted)) yield return frame;
            // A bomb pickup dropped right on the player is collected within 2 frames: the player
            // then holds one bomb and the list is empty.
            game.superBombPowerUps.Add(new SuperBombPowerUp(game, player.position, Vector2.Zero, 0));
            yield return 2;
            Assert.Equal(1, player.superBombs);
            Assert.Empty(game.superBombPowerUps);

            // Seven enemies in all, and one bomb must hit every one of them and raise the score by
            // exactly 42.
            game.spawnCryGrbBelow(3);
            game.spawnKamBelow(2);
            game.spawnWobKamBelow(2);
            var grabbers = GameRun.Field<List<CrystalGrabber>>(game, "crystalGrabbers");
            var kamikazes = GameRun.Field<List<Kamikaze>>(game, "kamikazes");
            var wobblers = GameRun.Field<List<WobbleKamikaze>>(game, "wobbleKamikazes");
            int score = player.score;
            // The bomb timer first runs out 500 ms into the game.
            yield return 30;
            GameRun.Pad(1, "rightshoulder", 1);
            // Waits up to 60 frames for the bomb to be used.
            foreach (int frame in GameRun.Until(() => player.superBombs == 0)) yield return frame;
            Assert.Equal(score + 42, player.score);
            Assert.Equal(0, player.superBombs);
            Assert.All(grabbers, g => Assert.True(g.bulletCollision));
            Assert.All(kamikazes, k => Assert.True(k.bulletCollision));
            Assert.All(wobblers, w => Assert.True(w.bulletCollision));

            // With no bomb left, the shoulder button does nothing.
            yield return 40;
            // The button stays held through those 40 frames, and the score must still be
            // unchanged.
            GameRun.Pad(1, "rightshoulder", 0);
            Assert.Equal(score + 42, player.score);
        }
    }
}
