// Replacement for DOTween's static entry points and its update loop: a hidden, never-unloaded GameObject whose MonoBehaviour advances every playing tween each frame on scaled or unscaled time.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> Tweens = new List<Tween>();
        private static DOTweenComponent _component;

        public static Sequence Sequence() => new Sequence();

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, null);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration, null);
        }

        // Puts a top-level tween (back) on the update list, creating the updater on first use.
        internal static void Register(Tween tween)
        {
            if (tween.killed || tween.parent != null) return;
            tween.inManager = true;
            if (!tween.inList)
            {
                tween.inList = true;
                Tweens.Add(tween);
            }
            if (_component == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _component = go.AddComponent<DOTweenComponent>();
            }
        }

        internal static void Update()
        {
            foreach (var tween in Tweens.ToArray())
            {
                if (tween.killed || !tween.inManager || tween.parent != null) continue;
                if (tween.TargetGone)
                {
                    tween.Kill();
                    continue;
                }
                if (!tween.isPlaying) continue;
                float dt = (tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime) * tween.timeScale;
                try
                {
                    tween.Advance(dt);
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode does: a tween that throws is killed and reported, the others go on.
                    Debug.LogWarning("DOTween: a tween threw and was killed: " + e);
                    tween.Kill();
                }
            }
            Tweens.RemoveAll(t =>
            {
                bool drop = t.killed || !t.inManager || t.parent != null;
                if (drop) t.inList = false;
                return drop;
            });
        }
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update();
        }
    }

    public static class DOVirtual
    {
        // from + (to - from) * ease(t), with t not clamped.
        public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType)
        {
            return from + (to - from) * Easing.Evaluate(easeType, lifetimePercentage);
        }
    }
}
