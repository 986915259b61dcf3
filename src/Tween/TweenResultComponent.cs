/*
 * Current eased value and seconds elapsed since the tween started updating.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class TweenResultComponent : IComponent
    {
        public float value;
        public float timeElapsed = 0f;
    }
}
