/*
 * Core component that stores a destination point as a Vector3.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Movement {
[Core]
public class MovementDestinationComponent : IComponent {
    public Vector3 value;
}
}
