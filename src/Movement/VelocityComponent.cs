/*
 * Core component holding the scalar speed along movementDirection, which acceleration changes each
 * frame.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
    [Core]
    public class VelocityComponent : Entitas.IComponent {
        public float value;
    }
}
