/*
 * Integer grid cell; ValidPathSystem compares tile cells against the player's.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board
{
    [Core, Tiles]
    public class TileCoordsComponent : IComponent
    {
        public int x;
        public int y;
    }
}
