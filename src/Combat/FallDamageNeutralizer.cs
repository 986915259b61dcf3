/*
 * Pooled effect that pops up where a hit was neutralized and then sinks away. Awake builds one
 * paused tween that moves the object from local y -0.4 up to its current height. Show replays that
 * tween, and 1.4 seconds later HideSequence slides the object to local y -0.2 and runs the
 * callback passed to Show. NeutralizeDamageBehaviour uses that callback to return the object to
 * the pool. Both tweens ignore Time.timeScale because of SetUpdate(true).
 */
using System;
using DG.Tweening;
using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class FallDamageNeutralizer : MonoBehaviour, IDamageNeutralizer
    {
        private Tweener _tweener;
        private Vector3 _posCache;

        private TweenCallback _destroyAction;
        
        /// <summary>
        /// Blocks a second Show while one is in progress. It is cleared at the start of
        /// HideSequence, not when the callback runs.
        /// </summary>
        private bool isrunning = false;

        private void Awake()
        {
            _posCache = transform.position;
            _tweener = transform.DOLocalMoveY(-0.4f, 0.4f)
                .SetEase(Ease.OutBack)
                .From()
                .SetUpdate(true)
                .Pause();
        }

        public void Show(Action callback)
        {
            if (isrunning) return;
            
            isrunning = true;
            _destroyAction = callback.Invoke;
            // Puts y back to the height recorded in Awake, undoing the drop left by the previous
            // hide.
            transform.position = new Vector3(transform.position.x, _posCache.y, transform.position.z);
            gameObject.SetActive(true);
            _tweener.Restart();
            Common.Timer.InvokeDelayed(1.4f, HideSequence);
        }

        public void Hide()
        {
            HideSequence();
        }

        private void HideSequence()
        {
            isrunning = false;
            DOTween.Sequence()
                .SetUpdate(true)
                .Append(transform.DOLocalMoveY(-0.2f, 0.4f))
                .AppendCallback(_destroyAction)
                .Play();
        }
    }
}
