/*
 * Eased scalar range, duration in seconds and DOTween ease used to compute the tween result.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class TweenerComponent:IComponent
    {
        public float from;
        public float to;
        public float duration;
        public Ease easeType;
    }
}
