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
            var background = new Color[1];
            game.backgroundBlueSun.GetData(0, new Rectangle(0, 0, 1, 1), background, 0, 1);
            AssertNear(background[0], run.Pixel(20, 20));
            // The text starts 146 px left of and 12 px above the middle of the screen.
            int white = 0;
            for (int y = 528; y < 560; y++)
                for (int x = 814; x < 1110; x++)
                    if (run.Pixel(x, y).R > 200 && run.Pixel(x, y).G > 200 && run.Pixel(x, y).B > 200) white++;
            Assert.True(white > 300, "white text pixels: " + white);
        }

        static void AssertNear(Color expected, Color actual)
        {
            Assert.True(System.Math.Abs(expected.R - actual.R) <= 2 && System.Math.Abs(expected.G - actual.G) <= 2 && System.Math.Abs(expected.B - actual.B) <= 2, expected + " != " + actual);
        }
    }
}
