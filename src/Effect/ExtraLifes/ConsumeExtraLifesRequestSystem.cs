/*
 * Applies each ExtraLifesRequest by adding its amount to the target's ExtraLifes, starting from
 * zero if the component is absent. It then flags the request entity for destruction, and
 * DestroySystem removes it.
 */
using System.Collections.Generic;

namespace Zalvevex.Effect.ExtraLifes
{
    public class ConsumeExtraLifesRequestSystem : ConsumeRequestSystem<RequestsEntity>
    {
        public ConsumeExtraLifesRequestSystem(Contexts contexts) : base(contexts.requests,
            RequestsComponentsLookup.ExtraLifesRequest, (e) => e.hasExtraLifesRequest)
        {
        }

        protected override void ConsumeRequests(List<RequestsEntity> entities)
        {
            foreach (var e in entities)
            {
                ApplyExtraLife(e.extraLifesRequest.target, e.extraLifesRequest.amount);
            }
        }

        private static void ApplyExtraLife(CoreEntity target, int amount)
        {
            var oldAmount = 0;
            if (target.hasExtraLifes)
            {
                oldAmount = target.extraLifes.amount;
            }
            // Example: a target with 1 life and a request of 2 ends with 3, and a target without
            // the component ends with 2.
            target.ReplaceExtraLifes(oldAmount + amount);
        }

        protected override void FlagRequest(RequestsEntity e)
        {
            // This runs after the whole batch has been applied; the entity itself is destroyed
            // later by DestroySystem's requests system.
            e.flagDestroy = true;
        }
    }
}
