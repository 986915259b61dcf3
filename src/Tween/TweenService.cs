/*
 * Creates tween entities in the tween context, each with a tweener, a target and a component
 * saying what to animate; the systems in TweenSystem then drive them. The entity is returned so
 * callers can add more components, such as the destroy-target flag.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class TweenService
    {
        readonly Contexts _contexts;

        public TweenService(Contexts contexts)
        {
            _contexts = contexts;
        }

        public TweenEntity AddPositionTween(CoreEntity target, Vector3 destination, float duration, Ease ease)
        {
            TweenEntity entity = _contexts.tween.CreateEntity();

            entity.AddTweener(0f, 1f, duration, ease);
            // The start is the target's position at creation, not at the first update, and no
            // start delay is added.
            entity.AddTweenPosition(target.position.value, destination);
            entity.AddTweenTarget(target);
            return entity;
        }

        public TweenEntity AddVerticalPositionTween(float from, float to, float duration, Ease easing, IEntity targetEntity, float startDelay = 0f)
        {
            TweenEntity entity = _contexts.tween.CreateEntity();
            // The raw from and to values are written onto y through the up mask: from 0 to 3 lifts
            // the target's y from 0 to 3 and leaves x and z.
            entity.AddTweener(from, to, duration, easing);

            entity.AddStartDelay(startDelay);
            entity.AddTweenTarget(targetEntity);
            entity.AddTweenPositionAxis(Vector3.up);

            return entity;
        }

        public TweenEntity AddScaleTween(float duration, Ease easing, IEntity targetEntity, float startDelay = 0f)
        {
            TweenEntity entity = _contexts.tween.CreateEntity();
            entity.AddTweener(0f, 1f, duration, easing);
            // Always shrinks from full size to nothing, using the tweener's 0-to-1 result as the
            // factor.
            entity.AddTweenScale(Vector3.one, Vector3.zero);
            entity.AddStartDelay(startDelay);
            entity.AddTweenTarget(targetEntity);

            return entity;
        }
    }
}
