/*
 * Logs one "free_revive_used" analytics event per batch when the meta used-free-revive flag is
 * added or replaced with true.
 */
namespace Zalvevex.Analytics
{
    using System.Collections.Generic;
    using Entitas;
    using Zalvevex.Common;
    using Zenject;

    public class AnalyticsLogFreeReviveSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        private readonly AnalyticsService _analyticsService;

        public AnalyticsLogFreeReviveSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.UsedFreeRevive);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Resets replace the flag with false, which also fires the collector, so this value
            // check keeps resets from being logged.
            return entity.hasUsedFreeRevive && entity.usedFreeRevive.value;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            this._analyticsService.LogEvent("free_revive_used");
        }
    }
}
