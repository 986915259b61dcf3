/*
 * Core component that holds a single float speed value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
    [Core]
    public class SpeedComponent : IComponent {
        public float value;
    }
}
