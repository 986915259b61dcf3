/*
 * Logs a skin_unlocked analytics event for each unlock-skin request entity added to the requests
 * context. It uses the name of the skin config on the entity the request points to. The system
 * only reads requests and does not create or destroy them.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;
using Object = UnityEngine.Object;

namespace Zalvevex.Analytics
{
    public class AnalyticsLogUnlockSkinSystem : ReactiveSystem<RequestsEntity>
    {
        [Inject] readonly AnalyticsService _analyticsService;

        public AnalyticsLogUnlockSkinSystem(Contexts contexts) : base(contexts.requests)
        {
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.UnlockSkinRequest.Added());
        }

        protected override bool Filter(RequestsEntity entity)
        {
            // Skips a request whose component was removed before Execute runs.
            return entity.hasUnlockSkinRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            foreach (var entity in entities)
            {
                _analyticsService.LogEvent("skin_unlocked", "skin_id", entity.unlockSkinRequest.skinEntity.skin.config.name);
            }
        }
    }
}
