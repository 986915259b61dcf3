/*
 * Unique meta-context count of invincibility pickups, reset to zero on PreGameplay.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Effect.Pickup
{
    [Meta]
    [Unique]
    public class InvincibilityCountComponent : IComponent
    {
        public int value;
    }
}
