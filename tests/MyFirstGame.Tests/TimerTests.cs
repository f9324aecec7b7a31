/*
 * Checks Timer against GameTime values from At, whose total game time is the given number of
 * milliseconds.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGame.Tests
{
    public class TimerTests
    {
        static GameTime At(double milliseconds)
        {
            return new GameTime(TimeSpan.FromMilliseconds(milliseconds), TimeSpan.FromMilliseconds(16));
        }

        [Fact]
        public void Timer_ExpiresOnceItsDurationHasPassed_ResetAndNewDurationCountFromThen()
        {
            var timer = new Timer(65, At(1000));
            // Started at 1000 with 65, the timer is not expired at 1064 but is at 1065. After
            // that, both the reset and the new duration count from 2000.
            Assert.False(timer.expired(At(1064)));
            Assert.True(timer.expired(At(1065)));

            timer.reset(At(2000));
            Assert.False(timer.expired(At(2064)));
            Assert.True(timer.expired(At(2100)));

            timer.timerDuration = 500;
            Assert.False(timer.expired(At(2400)));
            Assert.True(timer.expired(At(2500)));
        }
    }
}
