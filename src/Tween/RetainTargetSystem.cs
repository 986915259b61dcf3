/*
 * Retains each tween's target entity, with the tween as owner, when a target is added, so the
 * target is not reused while a tween still points at it. ReleaseTargetSystem later releases the
 * same owner.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class RetainTargetSystem : ReactiveSystem<TweenEntity>
    {
        public RetainTargetSystem(Contexts contexts) : base(contexts.tween)
        {
        }

        protected override Entitas.ICollector<TweenEntity> GetTrigger(Entitas.IContext<TweenEntity> context)
        {
            return context.CreateCollector(TweenMatcher.TweenTarget);
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.hasTweenTarget;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.tweenTarget.target.Retain(entity);
            }
        }
    }
}
