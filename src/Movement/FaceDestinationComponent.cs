/*
 * Core component holding a float speed used for facing a destination.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
[Core]
public class FaceDestinationComponent : IComponent {
    public float speed;
}
}
