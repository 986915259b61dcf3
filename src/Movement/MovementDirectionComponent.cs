/*
 * Core component holding the direction vector that velocity scales when moving, which is also the
 * target for facing.
 */
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
    [Core]
    public class MovementDirectionComponent : Entitas.IComponent {
        public Vector3 value;
    }
}
