/*
 * Advances each running tween every frame, meaning those with a tweener but no start delay or
 * destroy flag. It adds the frame time to the elapsed time, turns that into a clamped progress and
 * eases between from and to. Value and time are stored in TweenResult. Reaching the duration marks
 * the tween done, and it is skipped after that.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class UpdateTweenSystem : IExecuteSystem
    {
        private IGroup<TweenEntity> _tweens;

        public UpdateTweenSystem(Contexts contexts)
        {
            _tweens = contexts.tween.GetGroup(
                TweenMatcher.AllOf(TweenMatcher.Tweener)
                .NoneOf(TweenMatcher.StartDelay, TweenMatcher.Destroy)
            );
        }

        public void Execute()
        {
            var dt = Time.deltaTime;
            foreach (var entity in _tweens)
            {
                if (entity.isDone)
                {
                    continue;
                }
                UpdateTween(entity, dt);
            }
        }

        private void UpdateTween(TweenEntity entity, float dt)
        {
            if (!entity.hasTweenResult)
            {
                // The result is created on the first update, so tweens need not be built with one.
                entity.AddTweenResult(0f, 0f);
            }

            float timeElapsed = entity.tweenResult.timeElapsed + dt;
            TweenerComponent tweener = entity.tweener;

            // Progress is clamped; with duration 0.5 and 0.6 elapsed, t is 1 before the
            // tween is marked done.
            var newValue = DOVirtual.EasedValue(tweener.from, tweener.to, Mathf.Clamp01(timeElapsed / tweener.duration), tweener.easeType);

            // Example: linear from 0 to 1 over 2 seconds with 0.5 elapsed stores 0.25; replacing
            // the result triggers the position and scale systems.
            entity.ReplaceTweenResult(newValue, timeElapsed);

            if (timeElapsed >= tweener.duration)
            {
                entity.isDone = true;
            }
        }
    }
}
