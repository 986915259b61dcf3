/*
 * Adds every pending velocity modifier request onto the player's current speed modifier in one
 * step, then flags the requests for destruction.
 */
using System.Collections.Generic;
using Zalvevex.Effect.VelocityModifier;

namespace Zalvevex.Effect.VelocityModifier
{
    public class ConsumeVelocityModifierSystem: ConsumeRequestSystem<RequestsEntity>
    {
        private readonly Contexts _contexts;

        public ConsumeVelocityModifierSystem(Contexts contexts)
            : base(contexts.requests, 6, e => e.hasVelocityModifierRequest)
        {
            _contexts = contexts;
        }

        protected override void ConsumeRequests(System.Collections.Generic.List<RequestsEntity> entities)
        {
            // Starts from the existing modifier, or from 0 when the player has none.
            var newValue = _contexts.core.playerEntity.hasSpeedModifier ? _contexts.core.playerEntity.speedModifier.value : 0;
            
            foreach (var velocityModifierRequest in entities)
            {
                // Requests add up, so 0.5 with requests of -0.2 and 0.3 becomes 0.6.
                newValue += velocityModifierRequest.velocityModifierRequest.value;
            }
            
            _contexts.core.playerEntity.ReplaceSpeedModifier(newValue);
        }

        protected override void FlagRequest(RequestsEntity e)
        {
            e.flagDestroy = true;
        }
    }
}
