using System;

// Stand-in for the engine's Mathf: the rounding the scripts use and a smooth 0 to 1 noise for the
// world generation.
namespace UnityEngine
{
    public static class Mathf
    {
        // Eight unit gradient directions, picked per lattice point by a hash of its coordinates.
        private static readonly float[] gradientX = { 1, -1, 0, 0, 0.7071f, -0.7071f, 0.7071f, -0.7071f };
        private static readonly float[] gradientY = { 0, 0, 1, -1, 0.7071f, 0.7071f, -0.7071f, -0.7071f };

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float Clamp01(float value)
        {
            return Math.Max(0f, Math.Min(1f, value));
        }

        /// <summary>
        /// Gradient noise over the plane: the same point always gives the same value, nearby points
        /// give nearby values, and every value lies between 0 and 1.
        /// </summary>
        public static float PerlinNoise(float x, float y)
        {
            int x0 = FloorToInt(x);
            int y0 = FloorToInt(y);
            float fx = x - x0;
            float fy = y - y0;
            float u = Fade(fx);
            float v = Fade(fy);

            float bottom = Lerp(Gradient(x0, y0, fx, fy), Gradient(x0 + 1, y0, fx - 1, fy), u);
            float top = Lerp(Gradient(x0, y0 + 1, fx, fy - 1), Gradient(x0 + 1, y0 + 1, fx - 1, fy - 1), u);
            // The sum stays within about -0.71 to 0.71, so this maps it into 0 to 1.
            return Clamp01((Lerp(bottom, top, v) + 1f) / 2f);
        }

        private static float Fade(float t)
        {
            return t * t * t * (t * (t * 6 - 15) + 10);
        }

        private static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        private static float Gradient(int x, int y, float dx, float dy)
        {
            uint hash = (uint)(x * 374761393 + y * 668265263);
            hash = (hash ^ (hash >> 13)) * 1274126177;
            int index = (int)((hash ^ (hash >> 16)) & 7);
            return gradientX[index] * dx + gradientY[index] * dy;
        }
    }
}
