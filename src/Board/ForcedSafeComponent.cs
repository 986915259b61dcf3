/*
 * Tiles-context flag that SafeZoneSystem sets around the player and along random paths.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class ForcedSafeComponent : IComponent
    {
    }
}
