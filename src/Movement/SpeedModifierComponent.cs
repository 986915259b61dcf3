/*
 * Core component that holds a single float modifier value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
    [Core]
    public class SpeedModifierComponent : IComponent {
        public float value;
    }
}
