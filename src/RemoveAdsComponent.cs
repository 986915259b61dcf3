/*
 * Unique meta flag, exposed as hasRemoveAds, that raises an any-target event when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
    [Meta, Event(EventTarget.Any), Unique, FlagPrefix("has")]
    public class RemoveAdsComponent : IComponent {}
}
