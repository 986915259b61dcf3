/*
 * Groups the two position systems, running full-vector position tweens before single-axis ones.
 */
using UnityEngine;

namespace Zalvevex.Tween
{
    public class PositionTweenSystem : InjectableFeature
    {
        public PositionTweenSystem(Contexts contexts)
        {
            Add(new TweenPositionSystem(contexts));
            Add(new TweenPositionAxisSystem(contexts));
        }
    }
}
