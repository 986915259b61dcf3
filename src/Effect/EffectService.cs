/*
 * Entry point for effect requests. Each method creates a new entity in the requests context
 * carrying one request component, and the matching consume system picks it up when it next runs.
 * Nothing is applied during the call itself.
 */
using Zalvevex.Effect.ExtraLifes;
using Zalvevex.Effect.Immortality;
using Zalvevex.Effect.Invincibility;
using Zenject;

namespace Zalvevex.Effect
{
    public class EffectService
    {
        [Inject] private readonly Contexts _contexts;

        public void SendExtraLifesRequest(int amount, CoreEntity target)
        {
            CreateEntity().AddExtraLifesRequest(amount, target);
        }
        
        /// <summary>
        /// Reads the unique player entity at call time and stores that entity in the request.
        /// </summary>
        public void SendExtraLifesForPlayerRequest(int amount)
        {
            CreateEntity().AddExtraLifesRequest(amount, _contexts.core.playerEntity);
        }

        public void SendImmortalityRequest(float duration)
        {
            CreateEntity().AddImmortalityRequest(duration);
        }

        public void SendInvincibilityRequest(float duration)
        {
            CreateEntity().AddInvincibilityRequest(duration);
        }

        public void SendVelocityModifierRequest(float value)
        {
            CreateEntity().AddVelocityModifierRequest(value);
        }

        private RequestsEntity CreateEntity()
        {
            return _contexts.requests.CreateEntity();
        }
    }
}
