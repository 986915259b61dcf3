/*
 * Start and end positions that the tween's 0-to-1 result interpolates between.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class TweenPositionComponent : IComponent
    {
        public Vector3 from;
        public Vector3 to;
    }
}
