/*
 * Per-axis weights: 1 writes the tween value on that axis, 0 keeps the current coordinate.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class TweenPositionAxisComponent : IComponent
    {
        public Vector3 axisMask;
    }
}
