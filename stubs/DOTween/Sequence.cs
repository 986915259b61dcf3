// Replacement for DOTween's Sequence: a timeline of child tweens, callbacks and intervals that it plays, loops and rewinds as one tween.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private class Item
        {
            public float time;
            public Tween tween;
            public TweenCallback callback;
        }

        private readonly List<Item> _items = new List<Item>();
        private int _loop;
        // Timeline position last rendered; -1 means before the start, so callbacks at 0 still fire.
        private float _pos = -1f;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Register(this);
        }

        public Sequence Append(Tween tween) => Insert(duration, tween);

        // Places the tween at an absolute time; the sequence controls it from now on.
        public Sequence Insert(float atPosition, Tween tween)
        {
            tween.parent = this;
            tween.inManager = false;
            _items.Add(new Item { time = atPosition, tween = tween });
            duration = Math.Max(duration, atPosition + tween.FullDuration);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback) => InsertCallback(duration, callback);

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            _items.Add(new Item { time = atPosition, callback = callback });
            duration = Math.Max(duration, atPosition);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (var item in _items) item.tween?.Kill();
        }

        internal override void RewindValues()
        {
            for (int i = _items.Count - 1; i >= 0; i--) _items[i].tween?.RewindValues();
            _loop = 0;
            _pos = -1f;
        }

        private float LoopEnd(int loop) => loopType == LoopType.Yoyo && loop % 2 == 1 ? 0f : duration;

        internal override void RenderAt(float time)
        {
            float t = time - delay;
            if (t < 0f) return;
            LoopPosition(t, duration, loops, out int loop, out float inLoop);
            float target = loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - inLoop : inLoop;
            if (loop <= _loop)
            {
                if (Range(_pos, target)) { _loop = loop; _pos = target; }
                return;
            }
            if (!Range(_pos, LoopEnd(_loop))) return;
            // Loops crossed in one step are not replayed one by one; only the last one and the one before it.
            for (int l = Math.Max(_loop + 1, loop - 1); l <= loop; l++)
            {
                float from;
                if (loopType == LoopType.Yoyo) from = l % 2 == 1 ? duration : 0f;
                else
                {
                    for (int i = _items.Count - 1; i >= 0; i--) _items[i].tween?.RewindValues();
                    from = -1f;
                }
                float to = l == loop ? target : LoopEnd(l);
                if (!Range(from, to)) return;
                _loop = l;
                _pos = to;
            }
        }

        // Moves the timeline from one position to another; false if a callback rewound, restarted or killed the sequence.
        private bool Range(float from, float to)
        {
            int v = version;
            if (to >= from)
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    var item = _items[i];
                    if (item.callback != null)
                    {
                        if (item.time > from && item.time <= to)
                        {
                            item.callback();
                            if (v != version || killed) return false;
                        }
                    }
                    else if (item.time <= to && item.time + item.tween.FullDuration >= from)
                    {
                        item.tween.RenderAt(Math.Min(to - item.time, item.tween.FullDuration));
                    }
                }
            }
            else
            {
                for (int i = _items.Count - 1; i >= 0; i--)
                {
                    var item = _items[i];
                    if (item.tween != null && item.time <= from && item.time + item.tween.FullDuration >= to)
                        item.tween.RenderAt(Math.Max(0f, to - item.time));
                }
            }
            return true;
        }
    }
}
