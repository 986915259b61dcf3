/*
 * Unique flag; when set, the next reset carries the total score forward.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Round
{
    [Meta, Unique, FlagPrefix("flag")] public class PreserveScoreComponent : IComponent {}
}
