/*
 * Core component that stores an earlier destination point as a Vector3.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Movement {
    [Core]
    public class PreviousMovementDestinationComponent : IComponent {
        public Vector3 value;
    }
}
