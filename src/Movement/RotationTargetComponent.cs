/*
 * Core component holding the direction that RotationTargetSystem turns an entity's forward vector
 * toward.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Movement
{
    [Core]
    public class RotationTargetComponent : Entitas.IComponent
    {
        public Vector3 value;
    }
}
