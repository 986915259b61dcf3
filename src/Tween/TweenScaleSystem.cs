/*
 * Sets each target's scale by interpolating the tween's from and to scales with its current
 * result. Disabled targets and tweens flagged for destruction are skipped. Each replacement of the
 * result collects the entity again, so this runs once per tween update.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class TweenScaleSystem:ReactiveSystem<TweenEntity>
    {
        public TweenScaleSystem(Contexts contexts) : base(contexts.tween)
        {

        }

        protected override Entitas.ICollector<TweenEntity> GetTrigger(Entitas.IContext<TweenEntity> context)
        {
            return context.CreateCollector(TweenMatcher.AllOf(TweenMatcher.TweenScale, TweenMatcher.TweenResult, TweenMatcher.TweenTarget));
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.hasTweenScale && entity.hasTweenResult && entity.hasTweenTarget;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            foreach (var entity in entities)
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
            var target = (IScaleEntity)entity.tweenTarget.target;
            // With the one-to-zero scale TweenService creates, a result of 0.25 gives
            // (0.75,0.75,0.75); the target must implement IScaleEntity.
            Vector3 newValue = Vector3.Lerp(entity.tweenScale.from, entity.tweenScale.to, entity.tweenResult.value);

            target.ReplaceScale(newValue);
        }
    }
}
