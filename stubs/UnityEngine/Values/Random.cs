// Part of the engine stand-in (stubs/): stands in for UnityEngine.Random, the engine's random numbers,
// backed by one System.Random that InitState reseeds so runs can repeat.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        /// <summary>
        /// Reseeding replaces the generator, so a seed repeats this stub's sequence, but
        /// System.Random will not give the same numbers as Unity's generator for that seed.
        /// </summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }

        // In [0, 1], both ends included.
        public static float value => rng.Next(0, (1 << 24) + 1) / (float)(1 << 24);

        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * value;

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f) return p;
                }
            }
        }

        public static Quaternion rotation
        {
            get
            {
                float u1 = (float)rng.NextDouble(), u2 = (float)rng.NextDouble() * 2f * MathF.PI,
                    u3 = (float)rng.NextDouble() * 2f * MathF.PI;
                float s1 = MathF.Sqrt(1f - u1), s2 = MathF.Sqrt(u1);
                return new Quaternion(s1 * MathF.Sin(u2), s1 * MathF.Cos(u2), s2 * MathF.Sin(u3), s2 * MathF.Cos(u3));
            }
        }
    }
}
