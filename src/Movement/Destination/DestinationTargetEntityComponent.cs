/*
 * Core component that holds a target CoreEntity reference.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement.Destination {
    [Core]
    public class DestinationTargetEntityComponent : IComponent {
        public CoreEntity target;
    }
}
