/*
 * Flag component shared by six contexts; the prefix yields the generated flagDestroy property.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Core]
    [Meta]
    [Requests]
    [Tiles]
    [Tween]
    [Analytics]
    [FlagPrefix("flag")]
    public class DestroyComponent : IComponent { }
}
