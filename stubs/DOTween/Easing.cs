// Replacement for DOTween's easing: the easing curves this game uses, evaluated on an unclamped 0..1 time.
using System;

namespace DG.Tweening
{
    internal static class Easing
    {
        private const float C1 = 1.70158f, C3 = C1 + 1f;
        private const float C4 = (float)(2 * Math.PI / 3);

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2f);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                // Unset always means OutQuad here. DOTween resolves Unset to its configurable
                // default ease.
                case Ease.Unset:
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.InOutCubic: return t < .5f ? 4f * t * t * t : 1f - Pow(-2f * t + 2f, 3) / 2f;
                case Ease.InQuint: return Pow(t, 5);
                case Ease.OutElastic:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - .75f) * C4) + 1f;
                case Ease.OutBack: return 1f + C3 * Pow(t - 1f, 3) + C1 * Pow(t - 1f, 2);
                case Ease.OutBounce: return OutBounce(t);
                // Any ease not listed above is evaluated as linear here. DOTween gives each of its
                // eases its own curve.
                default: return t;
            }
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) { t -= 1.5f / d; return n * t * t + .75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + .9375f; }
            t -= 2.625f / d;
            return n * t * t + .984375f;
        }

        private static float Pow(float x, int n)
        {
            float r = 1f;
            for (int i = 0; i < n; i++) r *= x;
            return r;
        }
    }
}
