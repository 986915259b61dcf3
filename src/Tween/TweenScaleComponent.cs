/*
 * Start and end scales interpolated by the tween's 0-to-1 result.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class TweenScaleComponent : IComponent
    {
        public Vector3 from;
        public Vector3 to;
    }
}
