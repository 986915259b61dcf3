/*
 * Tiles-context flag for deadly tiles; AddDamageSystem turns collisions with them into damage.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class DeadlyComponent : IComponent
    {
    }
}
