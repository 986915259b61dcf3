/*
 * Handles invincibility pickups like immortality ones: it requests an effect lasting the
 * configured Duration and shows that Duration on the InvincibilityView indicator.
 */
using Zenject;

namespace Zalvevex.Effect.Pickup
{
    public class ApplyInvincibilitySystem : ApplyPickupEffectSystem<InvincibilityPickup>
    {
        [Inject]
        private readonly EffectService _effectsService;

        public ApplyInvincibilitySystem(Contexts contexts)
            : base(contexts, CoreMatcher.InvincibilityView)
        {
        }

        protected override void SetEffect(Pickup pickupConfig, CoreEntity newOwner)
        {
            _effectsService.SendInvincibilityRequest(pickupConfig.Duration);
        }

        protected override void UpdateView(CoreEntity view, Pickup pickupConfig)
        {
            // The indicator gets an int here, so a fractional Duration such as 4.7 would show as
            // 4.
            view.invincibilityView.instance.SetIndicator((int)pickupConfig.Duration);
        }
    }
}
