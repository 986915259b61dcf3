/*
 * Groups the destination systems in run order: follow targets, end finished moves, notify on
 * blocked tiles, validate tiles, then orient, record the start point and tween toward new
 * destinations.
 */
using Zalvevex.Movement.Destination;

namespace Zalvevex.Movement
{
    public class MovementDestinationsSystem : InjectableFeature
    {
        public MovementDestinationsSystem(Contexts contexts) : base("MovementDestination")
        {
            Add(new SetDestinationOnTarget(contexts));
            Add(new CheckDestinationsSystem(contexts));
            // Placed before CheckDestinationTileSystem so it sees destinations that the tile check
            // then removes.
            Add(new MoveInPlaceSystem(contexts));
            Add(new CheckDestinationTileSystem(contexts));
            Add(new ApplyDirectionSystem(contexts));
            Add(new UpdatePreviousDestinationSystem(contexts));
            Add(new MoveTowardsDestinationSystem(contexts));
        }
    }
}
