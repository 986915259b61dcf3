/*
 * Core component holding the acceleration that ApplyAccelerationSystem adds to velocity each
 * frame.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
    [Core]
    public class AccelerationComponent : Entitas.IComponent {
        public float value;
    }
}
