// Stand-in for Unity's Debug, Mathf, Random and Application: the console takes the log.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// Interpolates from a to b, with t clamped to 0..1.
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static float Pow(float f, float p)
        {
            return MathF.Pow(f, p);
        }

        /// <summary>
        /// Rounds half to even, as Unity does.
        /// </summary>
        public static int RoundToInt(float f)
        {
            return (int)MathF.Round(f, MidpointRounding.ToEven);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// A float from min to max, both included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        public static string version
        {
            get { return "1.0"; }
        }
    }
}
