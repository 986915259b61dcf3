/*
 * Unique meta flag component carrying no data, only its presence or absence.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
    [Meta, Unique]
    public class InAppStoreReadyComponent : IComponent {}
}
