/*
 * Flag component with no data, attachable to tiles-context entities.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class FallingComponent : IComponent
    {
    }
}
