/*
 * Core component holding the turn rate that FaceVelocitySystem uses to blend toward the movement
 * direction.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
    [Core]
    public class FacingVelocityComponent : IComponent {
        public float speed;
    }
}
