using System;
using Microsoft.Xna.Framework;

namespace MyFirstGame
{
    public static class VectorOps
    {
        /// <summary>
        /// The vector turned by the angle, its length kept.
        /// </summary>
        public static Vector2 RotateVector(Vector2 vector, double radians)
        {
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            return new Vector2(vector.X * cos - vector.Y * sin, vector.X * sin + vector.Y * cos);
        }
    }
}
