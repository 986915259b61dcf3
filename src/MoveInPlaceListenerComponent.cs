/*
 * Core component that stores an IMoveInPlaceListener instance on an entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
[Core]
public class MoveInPlaceListenerComponent : IComponent {
    public IMoveInPlaceListener instance;
}
}
