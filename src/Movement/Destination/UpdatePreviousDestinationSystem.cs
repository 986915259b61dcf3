/*
 * When a destination is set or replaced, records the entity's current position, the point the move
 * starts from, as its previous movement destination.
 */
using Entitas;
using System.Collections.Generic;

namespace Zalvevex.Movement.Destination
{
    public class UpdatePreviousDestinationSystem : ReactiveSystem<CoreEntity>
    {
        public UpdatePreviousDestinationSystem(Contexts contexts) : base(contexts.core)
        {
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.MovementDestination);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasMovementDestination && entity.hasPosition;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities) {
                // The stored value is the position at the moment the destination was set;
                // UpdatePathSystem compares it with the position to decide when to step along a
                // path.
                e.ReplacePreviousMovementDestination(e.position.value);
            }
        }
    }
}
