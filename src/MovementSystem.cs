/*
 * Top-level movement feature that runs core movement, then destination handling, then path
 * stepping, in that order.
 */
using Zalvevex.Movement;

namespace Zalvevex
{
    public class MovementSystem : InjectableFeature
    {
        public MovementSystem(Contexts contexts)
        {
            Add(new MovementCoreSystem(contexts));
            Add(new MovementDestinationsSystem(contexts));
            Add(new PathSystem(contexts));
        }
    }
}
