/*
 * When an extra-life pickup is collected, asks the effect service for one additional life for the
 * collecting entity, while IncrementExtraLifeCountSystem separately counts the same pickup.
 */
using Entitas;
using Zenject;

namespace Zalvevex.Effect.Pickup
{
    public class ApplyExtraLifeSystem : ApplyPickupEffectSystem<ExtraLifePickup>
    {
        [Inject]
        private readonly EffectService _effectsService;
    
        public ApplyExtraLifeSystem(Contexts contexts)
            : base(contexts, CoreMatcher.ExtraLifesChangeListener)
        {
        }

        protected override void SetEffect(Pickup pickupConfig, CoreEntity newOwner)
        {
            _effectsService.SendExtraLifesRequest(1, newOwner);
        }
    }
}
