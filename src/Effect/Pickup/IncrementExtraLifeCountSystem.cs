/*
 * Counts extra-life pickups: each collection reads the unique ExtraLifeCount and writes it back
 * plus one, so 2 becomes 3.
 */
using Entitas;
using Zenject;

namespace Zalvevex.Effect.Pickup
{
    public class IncrementExtraLifeCountSystem : ApplyPickupEffectSystem<ExtraLifePickup>
    {
        public IncrementExtraLifeCountSystem(Contexts contexts)
            : base(contexts, CoreMatcher.ExtraLifesChangeListener)
        {
        }

        protected override void SetEffect(Pickup pickupConfig, CoreEntity newOwner)
        {
            // ExtraLifeCount must already exist, which ResetExtraLifeCountSystem ensures by
            // setting it to zero in Initialize.
            var currentValue = _contexts.meta.extraLifeCount.value;
            _contexts.meta.ReplaceExtraLifeCount(currentValue + 1);
        }
    }
}
