// Replacement for DOTween's Tween, Tweener and TweenerCore: a timed interpolation with delay, ease, loops, relative/from values and play state, written from how this game uses them.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        // Per-tween speed multiplier.
        public float timeScale = 1f;

        internal float delay, duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool isIndependentUpdate, isRelative, isBackwards, isComplete, killed;
        internal bool isPlaying = true, autoKill = true;
        internal bool inManager, inList;
        internal int version;
        internal object target;
        internal Sequence parent;
        internal TweenCallback onComplete, onKill;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        // A tween whose Unity target was destroyed stops touching it.
        internal bool TargetGone => target is UnityEngine.Object o && o == null;

        // Renders the state at a time measured from the tween's start, delay included.
        internal abstract void RenderAt(float time);

        // Puts every value the tween has touched back to its start.
        internal abstract void RewindValues();

        internal virtual void Kill()
        {
            if (killed) return;
            killed = true;
            isPlaying = false;
            version++;
            onKill?.Invoke();
        }

        // One frame of a tween that is not inside a sequence.
        internal void Advance(float dt)
        {
            int v = version;
            float full = FullDuration;
            elapsed = isBackwards ? Math.Max(0f, elapsed - dt) : Math.Min(full, elapsed + dt);
            RenderAt(elapsed);
            if (v != version || killed) return;
            if (isBackwards)
            {
                if (elapsed <= 0f) isPlaying = false;
                return;
            }
            if (elapsed < full) return;
            isComplete = true;
            isPlaying = false;
            // DOTween kills an auto-killed tween at completion and calls onKill. Here the finished
            // tween stays alive, onKill is not called, and it can still be restarted.
            onComplete?.Invoke();
            // Auto-kill only drops a finished tween from the update list; Restart/Play/Rewind take it back.
            if (v == version && autoKill) inManager = false;
        }

        internal void DoRewind(bool includeDelay)
        {
            if (killed) return;
            RewindValues();
            elapsed = includeDelay ? 0f : delay;
            isPlaying = isComplete = isBackwards = false;
            version++;
            DOTween.Register(this);
        }

        internal void DoRestart(bool includeDelay, float changeDelayTo)
        {
            if (killed) return;
            if (changeDelayTo >= 0f) delay = changeDelayTo;
            DoRewind(includeDelay);
            isPlaying = true;
        }

        internal void DoPlay()
        {
            if (killed || isComplete) return;
            isPlaying = true;
            DOTween.Register(this);
        }

        internal void DoPlayBackwards()
        {
            if (killed) return;
            isBackwards = true;
            isComplete = false;
            isPlaying = elapsed > 0f;
            DOTween.Register(this);
        }

        // Splits a time (delay excluded) into the loop index and the time inside that loop.
        internal static void LoopPosition(float t, float duration, int loops, out int loop, out float inLoop)
        {
            if (duration <= 0f || (loops >= 0 && t >= duration * loops))
            {
                loop = Math.Max(loops - 1, 0);
                inLoop = Math.Max(duration, 0f);
                return;
            }
            loop = (int)Math.Floor(t / duration);
            inLoop = t - loop * duration;
        }
    }

    public abstract class Tweener : Tween
    {
        internal bool started;

        internal abstract void MakeFrom();
        internal abstract void SetEnd(object newEndValue, float newDuration, bool snapStartValue);
        internal abstract void SetStart(object newStartValue, float newDuration);

        public Tweener ChangeEndValue(object newEndValue, bool snapStartValue)
        {
            return ChangeEndValue(newEndValue, -1f, snapStartValue);
        }

        // Changes the end value and rewinds the tween without pausing it.
        public Tweener ChangeEndValue(object newEndValue, float newDuration, bool snapStartValue)
        {
            if (killed) return this;
            SetEnd(newEndValue, newDuration, snapStartValue);
            RewindKeepingPlay();
            return this;
        }

        // A negative duration keeps the current one.
        public Tweener ChangeStartValue(object newStartValue, float newDuration)
        {
            if (killed) return this;
            SetStart(newStartValue, newDuration);
            RewindKeepingPlay();
            return this;
        }

        private void RewindKeepingPlay()
        {
            elapsed = 0f;
            isComplete = isBackwards = false;
            version++;
            DOTween.Register(this);
        }
    }

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly DOGetter<T1> _getter;
        private readonly DOSetter<T1> _setter;
        private T1 _endInput, _start, _end;

        // Optional value curve (start, end, eased time) for punch, shake and jump; optional end fix-up at start.
        internal Func<T1, T1, float, T1> curve;
        internal Func<T1, T1, T1> fixEnd;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T1 endValue, float duration, object target)
        {
            _getter = getter;
            _setter = setter;
            _endInput = endValue;
            this.duration = duration;
            this.target = target;
            DOTween.Register(this);
        }

        private void ComputeEnd()
        {
            _end = isRelative ? Ops<T1>.Add(_start, _endInput) : _endInput;
            if (fixEnd != null) _end = fixEnd(_start, _end);
        }

        private void Startup()
        {
            started = true;
            _start = _getter();
            ComputeEnd();
        }

        private T1 ValueAt(float easedTime, int loop)
        {
            var value = curve != null ? curve(_start, _end, easedTime) : Ops<T1>.Lerp(_start, _end, easedTime);
            if (loopType == LoopType.Incremental && loop > 0)
                value = Ops<T1>.Add(value, Ops<T1>.Scale(Ops<T1>.Sub(_end, _start), loop));
            return value;
        }

        internal override void RenderAt(float time)
        {
            if (TargetGone) return;
            float t = time - delay;
            if (t < 0f)
            {
                if (started) _setter(ValueAt(Easing.Evaluate(ease, 0f), 0));
                return;
            }
            if (!started) Startup();
            LoopPosition(t, duration, loops, out int loop, out float inLoop);
            float p = duration > 0f ? inLoop / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1f - p;
            _setter(ValueAt(Easing.Evaluate(ease, p), loopType == LoopType.Yoyo ? 0 : loop));
        }

        internal override void RewindValues()
        {
            if (started && !TargetGone) _setter(ValueAt(Easing.Evaluate(ease, 0f), 0));
        }

        // The current value becomes the end, the given value the start, and the target jumps there now.
        internal override void MakeFrom()
        {
            var current = _getter();
            _start = isRelative ? Ops<T1>.Add(current, _endInput) : _endInput;
            _end = current;
            started = true;
            _setter(_start);
        }

        internal override void SetEnd(object newEndValue, float newDuration, bool snapStartValue)
        {
            _endInput = Convert(newEndValue);
            if (newDuration > 0f) duration = newDuration;
            if (snapStartValue || !started)
            {
                if (snapStartValue) Startup();
                return;
            }
            ComputeEnd();
        }

        internal override void SetStart(object newStartValue, float newDuration)
        {
            _start = Convert(newStartValue);
            started = true;
            ComputeEnd();
            if (newDuration > 0f) duration = newDuration;
        }

        private static T1 Convert(object value)
        {
            return value is T1 v ? v : (T1)System.Convert.ChangeType(value, typeof(T1));
        }
    }

    // Arithmetic for the value types tweened here: float, Vector3 and Color.
    internal static class Ops<T>
    {
        public static Func<T, T, T> Add, Sub;
        public static Func<T, float, T> Scale;

        static Ops()
        {
            // Only float, Vector3 and Color are supported here, unlike DOTween. Any other T throws
            // from this static constructor, so the first use of Ops<T> for that type fails with a
            // TypeInitializationException, and every later use fails again.
            if (typeof(T) == typeof(float))
                Set<float>((a, b) => a + b, (a, b) => a - b, (a, f) => a * f);
            else if (typeof(T) == typeof(Vector3))
                Set<Vector3>((a, b) => a + b, (a, b) => a - b, (a, f) => a * f);
            else if (typeof(T) == typeof(Color))
                Set<Color>((a, b) => a + b, (a, b) => a - b, (a, f) => a * f);
            else
                throw new NotSupportedException("DOTween: cannot tween " + typeof(T).Name);

            void Set<TV>(Func<TV, TV, TV> add, Func<TV, TV, TV> sub, Func<TV, float, TV> scale)
            {
                Add = (Func<T, T, T>)(object)add;
                Sub = (Func<T, T, T>)(object)sub;
                Scale = (Func<T, float, T>)(object)scale;
            }
        }

        public static T Lerp(T a, T b, float t) => Add(a, Scale(Sub(b, a), t));
    }
}
