/*
 * When a tween carrying the destroy-target flag is itself flagged for destruction, sets the
 * destroy flag on its target entity too. Targets that are no longer enabled are skipped.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class DestroyTargetSystem:ReactiveSystem<TweenEntity>
    {
        public DestroyTargetSystem(Contexts contexts) : base(contexts.tween)
        {
        }

        protected override Entitas.ICollector<TweenEntity> GetTrigger(Entitas.IContext<TweenEntity> context)
        {
            return context.CreateCollector(
                TweenMatcher.AllOf(TweenMatcher.DestroyTarget, TweenMatcher.Destroy, TweenMatcher.TweenTarget)
                );
        }

        /// <summary>
        /// Rechecks all three conditions at execution, since components can change between
        /// collection and Execute.
        /// </summary>
        protected override bool Filter(TweenEntity entity)
        {
            return entity.flagDestroy && entity.flagDestroyTarget && entity.hasTweenTarget;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            foreach (var entity in entities)
            {
                DestroyTarget(entity);
            }
        }

        private void DestroyTarget(TweenEntity entity)
        {
            if (!entity.tweenTarget.target.isEnabled)
            {
                return;
            }

            // The target must implement IDestroyEntity for this cast to hold.
            var target = (IDestroyEntity)entity.tweenTarget.target;
            target.flagDestroy = true;
        }
    }
}
