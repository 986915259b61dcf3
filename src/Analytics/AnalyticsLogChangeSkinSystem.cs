/*
 * Reports an analytics event whenever a skin change is requested. A reactive system on the
 * requests context collects entities that gain a ChangeSkinRequest, and each execution logs one
 * "skin_equipped" event carrying the skin asset's name.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Analytics
{
    public class AnalyticsLogChangeSkinSystem : ReactiveSystem<RequestsEntity>
    {
        [Inject] private readonly AnalyticsService _analyticsService;

        public AnalyticsLogChangeSkinSystem(Contexts contexts) : base(contexts.requests)
        {
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.ChangeSkinRequest.Added());
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasChangeSkinRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            // Only the first collected request is logged, so any other requests gathered in the
            // same batch produce no event.
            RequestsEntity entity = entities[0];

            PlayerSkin skin = entity.changeSkinRequest.skin;
            _analyticsService.LogEvent("skin_equipped", "skin_id", skin.name);
        }
    }
}
