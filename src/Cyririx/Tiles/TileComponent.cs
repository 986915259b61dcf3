/*
 * Flag marking tiles-context entities as tiles, used in several board systems' triggers.
 */
using Entitas;

namespace Cyririx.Tiles
{
    [Tiles]
    public class TileComponent : IComponent
    {
    }
}
