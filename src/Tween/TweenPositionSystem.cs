/*
 * Moves each target between the tween's from and to positions by the current tween result.
 * Disabled targets and tweens already flagged for destruction are skipped. Grounded core entities
 * keep their current height, so only x and z follow the tween.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class TweenPositionSystem : ReactiveSystem<TweenEntity>
    {
        public TweenPositionSystem(Contexts contexts) : base(contexts.tween)
        {
        }

        protected override Entitas.ICollector<TweenEntity> GetTrigger(Entitas.IContext<TweenEntity> context)
        {
            return context.CreateCollector(TweenMatcher.AllOf(TweenMatcher.TweenPosition, TweenMatcher.TweenResult, TweenMatcher.TweenTarget));
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.hasTweenPosition && entity.hasTweenResult && entity.hasTweenTarget;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            foreach(var entity in entities)
            {
                if (!entity.tweenTarget.target.isEnabled || entity.flagDestroy)
                {
                    continue;
                }
                ApplyTween(entity);                            
            }
        }

        private void ApplyTween(TweenEntity entity)
        {
            var target = (IPositionEntity)entity.tweenTarget.target;
            // Vector3.Lerp clamps the factor to 0..1: from (0,0,0) to (10,4,0) with result 0.25
            // gives (2.5,1,0), and an ease that overshoots stops at the endpoints.
            var newValue = Vector3.Lerp(entity.tweenPosition.from, entity.tweenPosition.to, entity.tweenResult.value);

            // The target must be a CoreEntity as well as an IPositionEntity for these casts.
            var core = (CoreEntity)entity.tweenTarget.target;
            if (core != null && core.isGrounded)
            {
                newValue.y = target.position.value.y;
            }
            target.ReplacePosition(newValue);
        }
    }
}
