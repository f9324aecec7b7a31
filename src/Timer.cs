using Microsoft.Xna.Framework;

namespace MyFirstGame
{
    /// <summary>
    /// Counts milliseconds of game time from when it was made or last reset.
    /// </summary>
    public class Timer
    {
        public float timerDuration;
        double startMilliseconds;

        public Timer(float duration, GameTime gameTime)
        {
            timerDuration = duration;
            reset(gameTime);
        }

        public bool expired(GameTime gameTime)
        {
            return gameTime.TotalGameTime.TotalMilliseconds - startMilliseconds >= timerDuration;
        }

        public void reset(GameTime gameTime)
        {
            startMilliseconds = gameTime.TotalGameTime.TotalMilliseconds;
        }
    }
}
