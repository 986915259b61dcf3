/*
 * Turns immortality requests into an active immortality effect by setting the unique core flag and
 * starting its timer from the request's duration.
 */
namespace Zalvevex.Effect.Immortality
{
    public class ConsumeImmortalityRequestSystem: ConsumeRequestSystem<RequestsEntity>
    {
        private readonly Contexts _contexts;

        public ConsumeImmortalityRequestSystem(Contexts contexts)
            : base(contexts.requests, 5, e => e.hasImmortalityRequest)
        {
            _contexts = contexts;
        }

        protected override void ConsumeRequests(System.Collections.Generic.List<RequestsEntity> entities)
        {
            // This must come before the next line, which reads the entity holding this unique
            // flag.
            _contexts.core.isImmortalityActive = true;
            // Only the first request's duration is used, and it replaces any timer already
            // running.
            _contexts.core.immortalityActiveEntity.ReplaceTimer(entities[0].immortalityRequest.duration);
        }

        protected override void FlagRequest(RequestsEntity e)
        {
            e.flagDestroy = true;
        }
    }
}
