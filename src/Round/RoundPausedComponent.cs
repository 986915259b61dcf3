/*
 * Unique core flag; while present, Unity time scale is zero.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Round
{
    [Core, Unique] public class RoundPausedComponent : IComponent {}
}
