/*
 * Position index over pickup entities that have tile coordinates, built from the board config.
 */
using Entitas;
using Zalvevex.Board;

namespace Zalvevex.Effect.Pickup
{
    public class PickupPositionIndex:PositionIndex<CoreEntity>
    {
        public PickupPositionIndex(BoardConfig boardConfig, Contexts contexts) : base(boardConfig,
            contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Pickup, CoreMatcher.TileCoords))) {}
    }
}
