/*
 * Core and Tiles component storing a Vector3 scale value.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex
{
    [Core, Tiles]
    public class ScaleComponent : IComponent
    {
        public Vector3 value;
    }
}
