// Replacement for DOTween's shortcut extensions (Transform, RectTransform, Camera, CanvasGroup, Image, TextMeshProUGUI), as this game calls them: closures over the values they tween.
using System;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // Shake offsets come from their own generator, so shakes never consume UnityEngine.Random.
        private static readonly System.Random ShakeRandom = new System.Random(1);

        private static TweenerCore<float, float, FloatOptions> Float(Func<float> get, Action<float> set, float end, float duration, object target)
        {
            return new TweenerCore<float, float, FloatOptions>(() => get(), x => set(x), end, duration, target);
        }

        private static TweenerCore<Vector3, Vector3, VectorOptions> Vector(Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, object target)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(() => get(), x => set(x), end, duration, target);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(() => t.localPosition, v => t.localPosition = v, endValue, duration, t);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Float(() => t.localPosition.x, x => { var p = t.localPosition; p.x = x; t.localPosition = p; }, endValue, duration, t);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Float(() => t.localPosition.y, y => { var p = t.localPosition; p.y = y; t.localPosition = p; }, endValue, duration, t);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(() => t.localScale, v => t.localScale = v, endValue, duration, t);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var tween = Vector(() => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration, t);
            // Only Fast gets a per-axis shortest path here. Every other mode lerps the Euler
            // angles straight to the end value, whereas DOTween gives FastBeyond360 and the
            // axis-add modes their own behaviour.
            if (mode == RotateMode.Fast) tween.fixEnd = Shortest;
            return tween;
        }

        private static Vector3 Shortest(Vector3 start, Vector3 end)
        {
            return new Vector3(start.x + Delta(start.x, end.x), start.y + Delta(start.y, end.y), start.z + Delta(start.z, end.z));
        }

        private static float Delta(float from, float to)
        {
            return ((to - from) % 360f + 540f) % 360f - 180f;
        }

        // Swings the scale toward the punch and back, decaying to the start scale; elasticity scales the swings past it.
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var tween = Vector(() => t.localScale, v => t.localScale = v, t.localScale, duration, t).SetEase(Ease.Linear);
            float cycles = Math.Max(1f, vibrato * duration);
            tween.curve = (start, end, p) =>
            {
                float s = Mathf.Sin(p * Mathf.PI * cycles);
                if (s < 0f) s *= Mathf.Clamp01(elasticity);
                return start + punch * (s * (1f - p));
            };
            return tween;
        }

        /// <summary>
        /// The randomness argument is ignored in this stub, while DOTween uses it to vary each
        /// shake's direction. Offsets come from a generator with a fixed seed, so each run replays
        /// the same sequence of shakes in call order.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            var tween = Vector(() => t.localPosition, v => t.localPosition = v, t.localPosition, duration, t).SetEase(Ease.Linear);
            tween.curve = ShakeCurve(duration, strength, vibrato, snapping, fadeOut);
            return tween;
        }

        /// <summary>
        /// randomness is ignored here too, and the camera shake never snaps.
        /// </summary>
        public static Tweener DOShakePosition(this Camera camera, float duration, float strength, int vibrato, float randomness = 90f, bool fadeOut = true)
        {
            var t = camera.transform;
            var tween = Vector(() => t.localPosition, v => t.localPosition = v, t.localPosition, duration, camera).SetEase(Ease.Linear);
            tween.curve = ShakeCurve(duration, new Vector3(strength, strength, strength), vibrato, false, fadeOut);
            return tween;
        }

        // Random offsets within the strength, one per vibration, fading out if asked; starts and ends at no offset.
        private static Func<Vector3, Vector3, float, Vector3> ShakeCurve(float duration, Vector3 strength, int vibrato, bool snapping, bool fadeOut)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var points = new Vector3[n + 1];
            for (int i = 1; i < n; i++)
            {
                float fade = fadeOut ? 1f - (float)i / n : 1f;
                points[i] = new Vector3(strength.x * Rand(), strength.y * Rand(), strength.z * Rand()) * fade;
            }
            return (start, end, p) =>
            {
                float f = Mathf.Clamp01(p) * n;
                int i = Math.Min((int)f, n - 1);
                var v = start + points[i] + (points[i + 1] - points[i]) * (f - i);
                return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
            };
        }

        private static float Rand() => (float)(ShakeRandom.NextDouble() * 2.0 - 1.0);

        // Moves to the end value while hopping numJumps times up to jumpPower in local Y.
        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            var move = Vector(() => t.localPosition, v => t.localPosition = v, endValue, duration, t).SetEase(Ease.Linear);
            int jumps = Math.Max(1, numJumps);
            move.curve = (start, end, p) =>
            {
                float q = p >= 1f ? 1f : p * jumps - Mathf.Floor(p * jumps);
                var v = start + (end - start) * p;
                v.y += jumpPower * 4f * q * (1f - q);
                return v;
            };
            return DOTween.Sequence().Append(move);
        }

        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration)
        {
            return Float(() => t.anchoredPosition.y, y => { var p = t.anchoredPosition; p.y = y; t.anchoredPosition = p; }, endValue, duration, t);
        }

        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration)
        {
            return Float(() => g.alpha, a => g.alpha = a, endValue, duration, g);
        }

        public static Tweener DOFade(this Image image, float endValue, float duration)
        {
            return Float(() => image.color.a, a => { var c = image.color; c.a = a; image.color = c; }, endValue, duration, image);
        }

        public static Tweener DOFillAmount(this Image image, float endValue, float duration)
        {
            return Float(() => image.fillAmount, f => image.fillAmount = f, endValue, duration, image);
        }

        public static Tweener DOFade(this TextMeshProUGUI text, float endValue, float duration)
        {
            return Float(() => text.color.a, a => { var c = text.color; c.a = a; text.color = c; }, endValue, duration, text);
        }
    }
}
