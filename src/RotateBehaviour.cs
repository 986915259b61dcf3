/*
 * Spins a transform forever by looping a local rotation tween incrementally, so each loop adds
 * RotationValue on top of where the previous one ended. Awake builds the paused tweener, OnEnable
 * restarts it when PlayOnAwake is set, OnDisable rewinds it, and ChangeRotation rebases start and
 * end on the current rotation. The abstract base holds the tweener and scales its playback speed
 * relative to a stored base speed.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex
{
    public class RotateBehaviour : TweenBehaviour
    {
        public float TimePeriod;
        public Vector3 RotationValue;
        public Transform TargetTransform;

        public bool PlayOnAwake;

        private void Awake()
        {
            // If none rotating object was found - set current
            if (TargetTransform == null)
            {
                TargetTransform = transform;
            }

            // FastBeyond360 makes rotations past 360 degrees spin fully instead of taking the
            // short way; -1 loops repeat forever, and the tween stays paused until Play.
            _tweener = TargetTransform.DOLocalRotate(RotationValue, TimePeriod, RotateMode.FastBeyond360)
                .SetEase(Ease.Linear)
                .SetLoops(-1, LoopType.Incremental)
                .SetAutoKill(false).Pause();
        }

        private void OnEnable()
        {
            // The check runs on every enable, so a re-enabled object restarts its spin.
            if (PlayOnAwake)
                Play();
        }

        private void OnDisable()
        {
            _tweener.Rewind();
        }

        public void Play()
        {
            _tweener.Restart();
        }

        public void ChangeRotation(Vector3 direction, float angluarVelocity, bool play = false)
        {
            // TimePeriod is forced to 1, so RotationValue becomes degrees per second: direction
            // (0,2,0) with 90 gives (0,90,0), a quarter turn each second around local y.
            RotationValue = direction.normalized * angluarVelocity;
            TimePeriod = 1f;

            Vector3 startRotation = TargetTransform.localRotation.eulerAngles;
            // Both ends are rebased on the current rotation, so the spin carries on from where the
            // object stands instead of jumping.
            _tweener.ChangeStartValue(startRotation, -1)
                .ChangeEndValue(startRotation + RotationValue, TimePeriod, true);

            if (play)
            {
                _tweener.Restart();
            }
        }
    }

    public abstract class TweenBehaviour : MonoBehaviour
    {
        private float _baseSpeed = 0f;
        protected Tweener _tweener;

        public void SetBaseSpeed(float speed)
        {
            _baseSpeed = speed;
        }

        public void SetSpeed(float speed)
        {
            // Speed is relative to the stored base: base 2 and speed 5 give a timeScale of 2.5.
            _tweener.timeScale = speed / _baseSpeed;
        }
    }
}
