/*
 * Adds the pickup, invincibility, immortality, extra-life and velocity-modifier features in that
 * order, followed by ResetCoreTimersSystem; the systems execute in the order they were added.
 */
using Zalvevex.Effect;
using Zalvevex.Effect.ExtraLifes;
using Zalvevex.Effect.Immortality;
using Zalvevex.Effect.Invincibility;

namespace Zalvevex
{
    public class EffectSystem : InjectableFeature
    {
        public EffectSystem(Contexts contexts)
        {
            Add(new PickupSystem(contexts));
            Add(new InvincibilitySystem(contexts));
            Add(new ImmortalitySystem(contexts));
            Add(new ExtraLifesSystem(contexts));
            Add(new VelocityModifierSystem(contexts));
            Add(new ResetCoreTimersSystem(contexts));
        }
    }
}
