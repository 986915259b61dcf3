/*
 * When the meta game state is added or replaced with GameOver, logs three round-level events: gold
 * revive count, total revive count and total gold spent on revives. The counters are unique meta
 * components that InitReviveSystem zeroes and ResetReviveStateSystem clears for each new round.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;
    using Zalvevex.Common;
    using Zenject;

    public class AnalyticsLogReviveCountSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        [Inject]
        private readonly AnalyticsService _analyticsService;

        [Inject]
        private readonly ReviveService _reviveService;

        public AnalyticsLogReviveCountSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState && entity.gameState.current == GameState.GameOver;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var goldReviveCount = this._contexts.meta.revivesForCurrencyCount.value;
            var totalReviveCount = this._contexts.meta.revivesCount.value;

            this._analyticsService.LogEvent("round_gold_revive_count", "count", goldReviveCount);
            this._analyticsService.LogEvent("round_revive_count", "count", totalReviveCount);
            // The total sums each gold revive's price: two revives at price 10 and multiplier 2
            // log 10 + 20 = 30.
            this._analyticsService.LogEvent("round_gold_revive_price", "gold", this._reviveService.GetTotalRevivePrice());
        }
    }
}
