/*
 * Round entity's total distance; delta holds the last step, 1.
 */
using Entitas;

namespace Zalvevex.Round
{
    [Meta] public class DistanceComponent : IComponent
    {
        public float value;
        public float delta;
    }
}
