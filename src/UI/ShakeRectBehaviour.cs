/*
 * Shakes this object after startDelay using a sequence that is built once in Awake and kept
 * paused. Play restarts it from the beginning.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.UI
{
    public class ShakeRectBehaviour : UIEffectBehaviour
    {
        public float startDelay = 1.0f;
        public float shakeDuration = 0.6f;
        private Sequence _sequence;

        private void Awake()
        {
            CreateSequence();
        }

        public void Play()
        {
            _sequence.Restart(true);
        }

        private void CreateSequence()
        {
            _sequence = DOTween.Sequence();

            // Shake strength is 5 on the Y axis only, with vibrato 30.
            _sequence.Insert(startDelay, transform.DOShakePosition(shakeDuration, new Vector3(0.0f, 5.0f, 0.0f), 30));
            _sequence.SetAutoKill(false);
            _sequence.Pause();
        }
    }
}
