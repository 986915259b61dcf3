/*
 * Releases each tween's hold on its target entity once the tween is flagged for destruction,
 * passing the tween as owner. This balances the Retain done by RetainTargetSystem, so the target
 * can be reused once no tween holds it. TweenSystem runs it last, after DestroyTargetSystem.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class ReleaseTargetSystem : ReactiveSystem<TweenEntity>
    {
        public ReleaseTargetSystem(Contexts contexts) : base(contexts.tween)
        {
        }

        protected override Entitas.ICollector<TweenEntity> GetTrigger(Entitas.IContext<TweenEntity> context)
        {
            return context.CreateCollector(
                TweenMatcher.AllOf(TweenMatcher.Destroy, TweenMatcher.TweenTarget)
                );
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.flagDestroy && entity.hasTweenTarget;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            foreach(var entity in entities)
            {
                entity.tweenTarget.target.Release(entity);
            }
        }
    }
}
