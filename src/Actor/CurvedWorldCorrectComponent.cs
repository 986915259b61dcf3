/*
 * Field-less Core component, used as a flag with the "flag" prefix.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Actor
{
    [Core]
    [FlagPrefix("flag")]
    public class CurvedWorldCorrectComponent : IComponent
    {
    }
}
