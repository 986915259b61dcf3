/*
 * When a velocity-modifier pickup is collected, forwards the asset's ModifierValue to the effect
 * service as a velocity modifier request.
 */
using Zenject;

namespace Zalvevex.Effect.Pickup
{
    public class ApplyVelocityModifierSystem : ApplyPickupEffectSystem<VelocityModifierPickup>
    {
        [Inject]
        private readonly EffectService _effectsService;
    
        public ApplyVelocityModifierSystem(Contexts contexts)
            : base(contexts, CoreMatcher.VelocityModifierView)
        {
        }
        
        protected override void SetEffect(Pickup pickupConfig, CoreEntity newOwner)
        {
            // The as-cast gives null for any other Pickup subtype, so this call requires that only
            // VelocityModifierPickup configs arrive here.
            _effectsService.SendVelocityModifierRequest((pickupConfig as VelocityModifierPickup).ModifierValue);
        }
    }
}
