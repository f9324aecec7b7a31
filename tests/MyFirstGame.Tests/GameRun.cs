using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using GamePadStandIn;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyFirstGame.Tests
{
    /// <summary>
    /// Runs the real MainGame as Program does (Run(): Initialize, LoadContent, Update, Draw) and
    /// drives it from a component: the script yields how many frames to wait before its next step.
    /// Pads go through the gamepad stand-in, keys through the X server, so the game reads them
    /// with GamePad.GetState and Keyboard.GetState.
    /// </summary>
    class GameRun : DrawableGameComponent
    {
        const int frameLimit = 60 * 60;
        readonly IEnumerator<int> script;
        int wait;
        int frames;
        bool captureRequested;
        public Color[] frame;
        public bool finished;

        GameRun(MainGame game, Func<MainGame, GameRun, IEnumerable<int>> steps) : base(game)
        {
            script = steps(game, this).GetEnumerator();
        }

        public static void Play(Func<MainGame, GameRun, IEnumerable<int>> steps, bool bought = false, double startingLevel = 0)
        {
            Guide.purchasedByTest = bought;
            MainGame.startingLevel = startingLevel;
            // Trial mode lowers these shared timeouts for good; each game starts from the full ones.
            PepperPowerUp.timeout = DoublePepperPowerUp.timeout = AgroShotsPowerUp.timeout = SpeedPowerUp.timeout = ShieldPowerUp.timeout = 20000;
            using (var game = new MainGame())
            {
                var run = new GameRun(game, steps);
                game.Components.Add(run);
                game.Run();
                Assert.True(run.finished, "the game stopped before the script ended");
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            VirtualGamePads.Attach();
            // A few frames for SDL to report the pads and MonoGame to open them.
            wait = 5;
        }

        public override void Update(GameTime gameTime)
        {
            if (++frames > frameLimit)
            {
                throw new TimeoutException("the script ran past " + frameLimit + " frames");
            }
            if (wait > 0)
            {
                wait--;
                return;
            }
            if (script.MoveNext())
            {
                wait = script.Current;
            }
            else
            {
                finished = true;
                Game.Exit();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (captureRequested)
            {
                var pixels = new Color[GraphicsDevice.PresentationParameters.BackBufferWidth * GraphicsDevice.PresentationParameters.BackBufferHeight];
                GraphicsDevice.GetBackBufferData(pixels);
                frame = pixels;
                captureRequested = false;
            }
        }

        /// <summary>
        /// Asks for the next drawn frame; the caller waits until frame is set.
        /// </summary>
        public void Capture()
        {
            frame = null;
            captureRequested = true;
        }

        public Color Pixel(int x, int y)
        {
            return frame[y * GraphicsDevice.PresentationParameters.BackBufferWidth + x];
        }

        /// <summary>
        /// Waits a frame at a time until the condition holds, at most limit frames: a pad or key
        /// reaches the game at SDL's next event pump, which may be a few updates later.
        /// </summary>
        public static IEnumerable<int> Until(Func<bool> condition, int limit = 60)
        {
            for (int i = 0; i < limit && !condition(); i++)
            {
                yield return 1;
            }
        }

        /// <summary>
        /// How many near-white pixels, the colour of the game's white text, lie in the rectangle.
        /// </summary>
        public int WhitePixels(int left, int top, int width, int height)
        {
            int count = 0;
            for (int y = top; y < top + height; y++)
                for (int x = left; x < left + width; x++)
                    if (Pixel(x, y).R > 200 && Pixel(x, y).G > 200 && Pixel(x, y).B > 200) count++;
            return count;
        }

        /// <summary>
        /// The colour of a texture's top-left texel; the placeholders are one colour each.
        /// </summary>
        public static Color Texel(Microsoft.Xna.Framework.Graphics.Texture2D texture)
        {
            var texel = new Color[1];
            texture.GetData(0, new Rectangle(0, 0, 1, 1), texel, 0, 1);
            return texel[0];
        }

        public static void Pad(int pad, string control, float value)
        {
            VirtualGamePads.Set(pad, control, value);
        }

        /// <summary>
        /// xdotool through the X server, e.g. "keydown KP_1".
        /// </summary>
        public static void Keys(string xdotoolArguments)
        {
            using (var xdotool = Process.Start("xdotool", xdotoolArguments))
            {
                xdotool.WaitForExit();
                Assert.Equal(0, xdotool.ExitCode);
            }
        }

        /// <summary>
        /// A private member of the game's own classes, read or written for the test's set-up.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
