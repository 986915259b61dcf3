// Stand-in for Unity's UnityEngine.Random: a seeded, repeatable xorshift generator behind the static Range/value calls.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static uint _s0, _s1, _s2, _s3;
        static Random() { InitState(Environment.TickCount); }

        public static void InitState(int seed)
        {
            uint s = (uint)seed;
            _s0 = s; _s1 = s * 1812433253u + 1u; _s2 = _s1 * 1812433253u + 1u; _s3 = _s2 * 1812433253u + 1u;
            if ((_s0 | _s1 | _s2 | _s3) == 0) _s3 = 1;
        }

        static uint Next()
        {
            uint t = _s0 ^ (_s0 << 11);
            _s0 = _s1; _s1 = _s2; _s2 = _s3;
            _s3 = _s3 ^ (_s3 >> 19) ^ t ^ (t >> 8);
            return _s3;
        }

        // In [0, 1], both ends included.
        public static float value => (Next() & 0x7FFFFF) / (float)0x7FFFFF;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return (int)(minInclusive + Next() % (uint)((long)maxExclusive - minInclusive));
            if (minInclusive > maxExclusive) return (int)(minInclusive - Next() % (uint)((long)minInclusive - maxExclusive));
            return minInclusive;
        }
    }
}
