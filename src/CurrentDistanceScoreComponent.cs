/*
 * Round entity's distance score, recomputed from total distance travelled.
 */
using Entitas;

namespace Zalvevex
{
    [Meta] public class CurrentDistanceScoreComponent : IComponent
    {
        public int value;
    }
}
