// Stand-in for the Unity engine's Mathf and Random: written from src/'s calls.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static readonly float Epsilon = float.Epsilon;

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Tan(float f) { return (float)Math.Tan(f); }
        public static float Acos(float f) { return (float)Math.Acos(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp01(float v) { return v < 0f ? 0f : v > 1f ? 1f : v; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        // The shortest signed turn from current to target, in -180..180 degrees.
        public static float DeltaAngle(float current, float target)
        {
            // An exact half turn the other way gives -180 here, while Unity returns 180. For
            // example, current 180 and target 0 give -180 % 360 = -180, which neither branch
            // changes. Unity wraps the difference into 0..360 first, so it gets 180.
            float d = (target - current) % 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }

        public static bool Approximately(float a, float b)
        {
            return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), Epsilon * 8f);
        }
    }

    public static class Random
    {
        private static System.Random s_rng = new System.Random();

        /// <summary>
        /// The same seed gives a different sequence than in Unity, because System.Random stands in
        /// for Unity's own generator.
        /// </summary>
        public static void InitState(int seed) { s_rng = new System.Random(seed); }

        public static float value { get { return (float)(s_rng.Next(0, 0x1000001) / (double)0x1000000); } }

        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return s_rng.Next(min, max);
            }
            return min > max ? s_rng.Next(max + 1, min + 1) : min;
        }

        public static float Range(float min, float max) { return min + (max - min) * value; }
    }
}
