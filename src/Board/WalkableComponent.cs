/*
 * Tiles-context flag set from BasicTile.walkable; MarkAccesibleTilesSystem requires it.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class WalkableComponent : IComponent
    {
    }
}
