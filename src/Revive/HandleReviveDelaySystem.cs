/*
 * Applies a delayed revive state change once its core entity has no timer left: the target state
 * is written to the unique meta revive state and the carrier entity is flagged for destruction.
 * ConfirmReviveSystem and ShowReviveModalSystem create these entities with a timer.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;

    public class HandleReviveDelaySystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;

        public HandleReviveDelaySystem(Contexts contexts) : base(contexts.core)
        {
            this._contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            // NoneOf Timer means the entity enters this group, and fires the collector, when its
            // timer is removed.
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.DelayedReviveStateChange).NoneOf(CoreMatcher.Timer));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasDelayedReviveStateChange && !entity.hasTimer;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var entity in entities)
            {
                this._contexts.meta.ReplaceReviveState(entity.delayedReviveStateChange.targetState);
                entity.flagDestroy = true;
            }
        }
    }
}
