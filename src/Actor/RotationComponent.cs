/*
 * Core and Tiles component storing a forward direction vector.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Actor
{
    [Core, Tiles]
    public class RotationComponent : IComponent
    {
        public Vector3 forward;
    }
}
