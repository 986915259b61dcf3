/*
 * Tile's generation phase; ValidPathSystem moves Generated tiles to Validated.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class TileGenerationPhaseComponent : IComponent
    {
        public TileGenerationPhase value;
    }
}
