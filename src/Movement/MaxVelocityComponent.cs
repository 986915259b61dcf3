/*
 * Core component holding the upper bound that LimitVelocitySystem enforces on velocity.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
    [Core]
    public class MaxVelocityComponent : Entitas.IComponent {
        public float value;
    }
}
