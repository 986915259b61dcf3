/*
 * Builds one paused DOTween sequence per canvas group and replays it on demand. The sequence fades
 * alpha up from zero and scales the transform in from bounceSize with an elastic ease. Initialize
 * must run for a group before Animate, because Animate looks the sequence up by the group's
 * instance ID in a dictionary that Initialize creates on first use.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.Common.GUI
{
    [CreateAssetMenu(menuName = "Canvas Group Animation/Bouncy")]
    public class CanvasGroupBouncyAnimation : CanvasGroupAnimation
    {
        public float fadeDuration;
        public float bounceDuration;
        public float bounceSize;
        
        private Dictionary<int, Sequence> _tweenCache;

        public override void Animate(CanvasGroup canvasGroup)
        {
            _tweenCache[canvasGroup.GetInstanceID()].Restart();
        }

        public override void Initialize(CanvasGroup canvasGroup)
        {
            InitCache();
            AddTween(canvasGroup);
        }

        private void InitCache()
        {
            if (_tweenCache == null)
            {
                _tweenCache = new Dictionary<int, Sequence>();
            }
        }

        private void AddTween(CanvasGroup canvasGroup)
        {
            Sequence sequence = DOTween.Sequence();

            // From() makes each tween start at the given value and end at the alpha and scale the
            // group had when Initialize ran.
            sequence.Insert(0.0f, canvasGroup.DOFade(0.0f, fadeDuration).From().SetEase(Ease.Linear));
            sequence.Insert(0.0f, canvasGroup.transform.DOScale(bounceSize, bounceDuration).From().SetEase(Ease.OutElastic));

            // With auto-kill off, the finished sequence stays alive so Restart can replay it.
            // SetUpdate(true) runs it on unscaled time, so it still plays when timeScale is zero.
            sequence.SetAutoKill(false);
            sequence.SetUpdate(true);
            sequence.Pause();

            _tweenCache[canvasGroup.GetInstanceID()] = sequence;
        }
    }
}
