/*
 * Checks the game's first ten frames with no input: a full-screen 1920 by 1080 window, game over
 * on level 0, the level's background in the corner and white text in the middle.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGame.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensFullScreenOnLevelZeroBackgroundWithGameOverText()
        {
            GameRun.Play(Steps);
        }

        static IEnumerable<int> Steps(MainGame game, GameRun run)
        {
            yield return 10;
            Assert.True(game.graphics.IsFullScreen);
            Assert.Equal(new Rectangle(0, 0, 1920, 1080), game.Window.ClientBounds);
            Assert.Equal(1920, game.viewport.Width);
            Assert.True(game.gameOver);
            Assert.Equal(0, game.level);

            run.Capture();
            while (run.frame == null) yield return 1;
            AssertNear(GameRun.Texel(game.backgroundBlueSun), run.Pixel(20, 20));
            // The text starts 146 px left of and 12 px above the middle of the screen.
            int white = run.WhitePixels(814, 528, 296, 32);
            Assert.True(white > 300, "white text pixels: " + white);
        }

        /// <summary>
        /// Colours match when red, green and blue each differ by at most 2. Alpha is not compared.
        /// </summary>
        static void AssertNear(Color expected, Color actual)
        {
            Assert.True(System.Math.Abs(expected.R - actual.R) <= 2 && System.Math.Abs(expected.G - actual.G) <= 2 && System.Math.Abs(expected.B - actual.B) <= 2, expected + " != " + actual);
        }
    }
}
