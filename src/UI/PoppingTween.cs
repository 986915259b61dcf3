/*
 * Pops an object in by scaling it from zero to full size. Awake builds a paused, reusable scale
 * tween, and Animate sets the scale to zero, then restarts the tween after the given delay in
 * seconds.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.UI
{
    public class PoppingTween : MonoBehaviour
    {
        public float duration;
        public Ease ease;

        DG.Tweening.Tween _tween;

        void Awake()
        {
            // AutoKill off keeps the tween alive after completion so Animate can restart it any
            // number of times.
            _tween = transform.DOScale(Vector3.one, duration).SetEase(ease).SetAutoKill(false).Pause();
        }

        public void Animate(float delay)
        {
            Reset();
            _tween.Restart(true, delay);
        }

        public void Reset()
        {
            transform.localScale = Vector3.zero;
        }
    }
}
