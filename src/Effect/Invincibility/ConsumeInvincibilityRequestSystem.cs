/*
 * Turns invincibility requests into an active effect that is measured in kills rather than time.
 */
namespace Zalvevex.Effect.Invincibility
{
    public class ConsumeInvincibilityRequestSystem: ConsumeRequestSystem<RequestsEntity>
    {
        private readonly Contexts _contexts;

        public ConsumeInvincibilityRequestSystem(Contexts contexts)
            : base(contexts.requests, 12, e => e.hasInvincibilityRequest)
        {
            _contexts = contexts;
        }

        protected override void ConsumeRequests(System.Collections.Generic.List<RequestsEntity> entities)
        {
            // Sets the unique flag first so that the next line can reach its entity.
            _contexts.core.isInvincibilityActive = true;
            // Only the first request counts, and its duration is truncated to a whole kill count,
            // so 5.9 gives 5.
            _contexts.core.invincibilityActiveEntity.ReplaceKillsLeft((int)entities[0].invincibilityRequest.duration);
        }

        protected override void FlagRequest(RequestsEntity e)
        {
            e.flagDestroy = true;
        }
    }
}
