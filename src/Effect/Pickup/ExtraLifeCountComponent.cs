/*
 * Unique meta-context count of extra-life pickups, reset to zero on PreGameplay.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Effect.Pickup
{
    [Meta]
    [Unique]
    public class ExtraLifeCountComponent : IComponent
    {
        public int value;
    }
}
