/*
 * Spins this object around Z without end from Awake, turning by degrees every duration with sine
 * easing. Incremental loops keep adding the turn instead of snapping back.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex
{
    public class WaitAnimationBehaviour : MonoBehaviour
    {
        public float duration;
        public float degrees;

        private Transform _transform;

        private void Awake()
        {
            _transform = transform;
            CreateTween();
        }

        private void CreateTween()
        {
            _transform.DOLocalRotate(new Vector3(0, 0, degrees), duration, RotateMode.FastBeyond360).SetEase(Ease.InOutSine).SetRelative().SetLoops(-1, LoopType.Incremental).SetAutoKill(false).Play();
        }
    }
}
