/*
 * Rotation value for a tile, filled by BasicTile from its randomizer.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class TileRotationComponent : IComponent
    {
        public float value;
    }
}
