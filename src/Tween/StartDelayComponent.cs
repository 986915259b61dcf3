/*
 * Seconds left before the tween starts updating.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class StartDelayComponent : IComponent
    {
        public float value;
    }
}
