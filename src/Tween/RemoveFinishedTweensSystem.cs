/*
 * Turns every tween newly marked done into one flagged for destruction, which then triggers target
 * release. The filter skips entities whose done flag was removed again before the system executed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    public class RemoveFinishedTweensSystem : ReactiveSystem<TweenEntity>
    {
        public RemoveFinishedTweensSystem(Contexts contexts) : base(contexts.tween)
        {
        }

        protected override Entitas.ICollector<TweenEntity> GetTrigger(Entitas.IContext<TweenEntity> context)
        {
            return context.CreateCollector(TweenMatcher.Done);
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.isDone;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            foreach (var entity in entities)
            {
                entity.flagDestroy = true;
            }
        }
    }
}
