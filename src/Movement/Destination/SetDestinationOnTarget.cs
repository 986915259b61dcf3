/*
 * Every frame, sets the movement destination of each entity that has a destination target entity
 * to that target's current position, so the destination follows the target.
 */
using Entitas;

namespace Zalvevex.Movement.Destination
{
    public class SetDestinationOnTarget : IExecuteSystem
    {

        private readonly Contexts _contexts;
        private IGroup<CoreEntity> _groupWithTargetDestination;

        public SetDestinationOnTarget(Contexts contexts)
        {
            _contexts = contexts;
            _groupWithTargetDestination = _contexts.core.GetGroup(CoreMatcher.DestinationTargetEntity);
        }

        public void Execute()
        {
            var groupWithTargetDestination = _groupWithTargetDestination;
            foreach (var gameEntity in groupWithTargetDestination)
            {
                // Replace raises component events every frame, so the reactive destination systems
                // in this feature run again for these entities on each frame.
                gameEntity.ReplaceMovementDestination(gameEntity.destinationTargetEntity.target.position.value);
            }
        }
    }
}
