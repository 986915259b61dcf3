/*
 * Counts invincibility pickups by reading the unique InvincibilityCount and replacing it with that
 * value plus one, so the first pickup of a run turns 0 into 1.
 */
using Entitas;
using Zenject;

namespace Zalvevex.Effect.Pickup
{
    public class IncrementInvincibilityCountSystem : ApplyPickupEffectSystem<InvincibilityPickup>
    {
        [Inject]
        private readonly EffectService _effectsService;
        public IncrementInvincibilityCountSystem(Contexts contexts)
            : base(contexts, CoreMatcher.InvincibilityView)
        {
        }

        protected override void SetEffect(Pickup pickupConfig, CoreEntity newOwner)
        {
            // Relies on ResetInvincibilityCountSystem having created the count in Initialize.
            var currentValue = _contexts.meta.invincibilityCount.value;
            _contexts.meta.ReplaceInvincibilityCount(currentValue + 1);
        }
    }
}
