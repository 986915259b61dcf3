/*
 * Unique tiles-context component holding one float; at most one entity carries it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board
{
    [Tiles]
    [Unique]
    public class TimeSinceLastFallenRowComponent : IComponent
    {
        public float value;
    }
}
