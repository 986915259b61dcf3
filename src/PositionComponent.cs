/*
 * Core and Tiles component storing a Vector3 position value.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex
{
    [Core, Tiles]
    public class PositionComponent : IComponent
    {
        public Vector3 value;
    }
}
