/*
 * Tile type asset an entity was built from; systems query its IsSafe.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class TileTypeComponent : IComponent
    {
        public Tile value;
    }
}
