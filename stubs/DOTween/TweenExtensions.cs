// Replacement for DOTween's settings and control extension methods on tweens, as this game chains them.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // -1 loops forever.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        // true: the tween runs on unscaled time, so it goes on while Time.timeScale is 0.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            t.isRelative = isRelative;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        // Starts from the given value and ends at the current one; the target takes the start value now.
        public static T From<T>(this T t) where T : Tweener
        {
            t.MakeFrom();
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            t.isPlaying = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.DoPlay();
            return t;
        }

        public static void PlayBackwards(this Tween t) => t.DoPlayBackwards();

        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f) => t.DoRestart(includeDelay, changeDelayTo);

        // Back to the start values, paused.
        public static void Rewind(this Tween t, bool includeDelay = true) => t.DoRewind(includeDelay);

        public static void Kill(this Tween t) => t.Kill();

        public static bool IsPlaying(this Tween t) => !t.killed && t.isPlaying;

        // For `yield return` in a coroutine: waits until the tween completes or is killed.
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new WaitForTweenCompletion(t);

        private sealed class WaitForTweenCompletion : CustomYieldInstruction
        {
            private readonly Tween _tween;

            public WaitForTweenCompletion(Tween tween)
            {
                _tween = tween;
            }

            public override bool keepWaiting => !_tween.killed && !_tween.isComplete;
        }
    }
}
