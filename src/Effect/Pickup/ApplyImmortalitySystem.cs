/*
 * Handles immortality pickups: SetEffect requests an immortality effect lasting the pickup's
 * configured Duration, and UpdateView shows that same Duration on the entity carrying the
 * ImmortalityView.
 */
using Zenject;

namespace Zalvevex.Effect.Pickup
{
    public class ApplyImmortalitySystem : ApplyPickupEffectSystem<ImmortalityPickup>
    {
        [Inject]
        private readonly EffectService _effectsService;
    
        public ApplyImmortalitySystem(Contexts contexts)
            : base(contexts, CoreMatcher.ImmortalityView)
        {
        }
        
        protected override void SetEffect(Pickup pickupConfig, CoreEntity newOwner)
        {
            // Unlike the extra-life request, the collecting entity is not passed along.
            _effectsService.SendImmortalityRequest(pickupConfig.Duration);
        }
    
        protected override void UpdateView(CoreEntity view, Pickup pickupConfig)
        {
            view.immortalityView.instance.SetIndicator(pickupConfig.Duration);
        }
    }
}
