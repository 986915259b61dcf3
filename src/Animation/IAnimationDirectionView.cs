/*
 * Declares a view turned to face left or right, defaulting to speed 1 and linear DOTween easing.
 */
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.Animation
{
    public interface IAnimationDirectionView
    {
        void SetDirection(bool left, float speed = 1, Ease ease = Ease.Linear);
    }
}
