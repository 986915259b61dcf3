/*
 * Flag component with no data, for entities in the tween context.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tween]
    public class FallingTileTweenComponent : IComponent
    {
    }
}
