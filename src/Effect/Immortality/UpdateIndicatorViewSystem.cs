/*
 * Pushes the remaining immortality time to every registered immortality indicator whenever the
 * timer on the immortality entity is added or replaced.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex.Effect.Immortality
{
    public class UpdateIndicatorViewSystem : ReactiveSystem<CoreEntity>
    {
        private readonly IGroup<CoreEntity> _views;

        public UpdateIndicatorViewSystem(Contexts contexts) : base(contexts.core)
        {
            _views = contexts.core.GetGroup(CoreMatcher.ImmortalityView);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            // A collector treats a replaced Timer as added, so each timer update fires this
            // system.
            return context.CreateCollector(CoreMatcher.Timer);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isImmortalityActive;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            // Only the unique immortality entity passes the filter, so one entity is expected.
            CoreEntity entity = entities.SingleEntity();
            
            foreach (var v in _views)
            {
                v.immortalityView.instance.UpdateIndicator(entity.timer.timeLeft);
            }
        }
    }
}
