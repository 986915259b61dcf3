/*
 * Logs a "run_end" analytics event when the game state becomes GameOver. CollectData fills a
 * dictionary from the round entity, the current level config, the player entity and RoundService,
 * then the dictionary is sent in one LogEvent call.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class AnalyticsLogRoundEndSystem : ReactiveSystem<MetaEntity>
    {
        readonly Contexts _contexts;

        [Inject]
        readonly AnalyticsService _analyticsService;

        [Inject]
        readonly RoundService _roundService;

        IGroup<UiEntity> _bestScoreListeners;

        public AnalyticsLogRoundEndSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _bestScoreListeners = _contexts.ui.GetGroup(UiMatcher.BestScoreListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState && entity.gameState.current == GameState.GameOver;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var analyticsData = new Dictionary<string, object>();

            CollectData(analyticsData);
            _analyticsService.LogEvent("run_end", analyticsData);
        }

        protected void CollectData(Dictionary<string, object> d)
        {
            float distance = _contexts.meta.roundEntity.distance.value;
            float requiredDistance = _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.RequiredDistance;
            // A run counts as a success when the total distance reached the level's required
            // distance, judged by distance alone.
            bool success = distance >= requiredDistance;

            d.Add("success", success);

            // A death reason is only added when the player entity carries Killed, so other endings
            // log without it.
            if (_contexts.core.playerEntity.hasKilled)
            {
                string deathReason = _contexts.core.playerEntity.killed.damageType.tdAnalyticsName;
                d.Add("death_reason", deathReason);
            }

            d.Add("run_distance", distance);

            int level = _contexts.meta.level.value;
            d.Add("level", level);

            int score = _roundService.CurrentScore;
            d.Add("score", score);

            // Progress is a truncated percentage of the required distance: 45 of 60 gives 75, and
            // distance beyond the target gives more than 100.
            int progress = (int) (distance / requiredDistance * 100);
            d.Add("progress", progress);
        }
    }
}
