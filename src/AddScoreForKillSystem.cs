/*
 * Turns each batch of newly killed enemies into kill score. It adds the gain to the round's
 * running kill score and also records the gain with the current frenzy level on a new meta entity,
 * which the kill score change notifier later reports to listeners and destroys.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Revive;
using Zalvevex.Round;
using Zenject;

namespace Zalvevex
{
    public class AddScoreForKillSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;

        [Inject]
        readonly ScoreConfig _scoreConfig;

        public AddScoreForKillSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Enemy, CoreMatcher.Killed));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.isEnemy && entity.hasKilled;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            int score = _contexts.meta.roundEntity.currentKillScore.value;
            var boost =
                (int) (_contexts.core.frenzyLevel.value * _scoreConfig.scoreforKillBoostMultiplier);
            int scorePerLvl =
                _contexts.meta.level.value * (int) _scoreConfig.scoreForKillLvlMultiplier;
            // Every kill in the batch earns the level-scaled base plus a frenzy boost, and the
            // level multiplier is truncated to int before multiplying: two kills, base 10,
            // scorePerLvl 1 and boost 3 give 2*10*2 + 2*3 = 46.
            int killScoreDelta = (int) (entities.Count() * _scoreConfig.baseScoreForKill
                                        * (1 + scorePerLvl)
                                        + entities.Count()
                                        * boost);
            int finalScore = score + killScoreDelta;

            _contexts.meta.CreateEntity().AddKillScoreChange(killScoreDelta, _contexts.core.frenzyLevel.value);
            _contexts.meta.roundEntity.ReplaceCurrentKillScore(finalScore);
        }
    }
}
