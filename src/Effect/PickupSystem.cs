/*
 * Groups the pickup systems in execution order. Each reset system runs before the apply and
 * increment systems of the same pickup type. Within each type, the effect request is sent before
 * the count is incremented.
 */
using Entitas;
using Zalvevex.Effect.Pickup;

namespace Zalvevex.Effect
{
    public class PickupSystem : InjectableFeature
    {
        public PickupSystem(Contexts contexts)
        {
            Add(new PickupCoreSystem(contexts));
            
            Add(new ResetInvincibilityCountSystem(contexts));
            Add(new ApplyInvincibilitySystem(contexts));
            Add(new IncrementInvincibilityCountSystem(contexts));
            
            Add(new ApplyImmortalitySystem(contexts));
            
            Add(new ResetExtraLifeCountSystem(contexts));
            Add(new ApplyExtraLifeSystem(contexts));
            Add(new IncrementExtraLifeCountSystem(contexts));
            
            Add(new ApplyVelocityModifierSystem(contexts));
        }
    }
}
