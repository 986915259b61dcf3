/*
 * Resting height of a tile, set by BasicTile and the appear tween's end value.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class HeightComponent : IComponent
    {
        public float value;
    }
}
