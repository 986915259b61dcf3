/*
 * Recomputes the round's distance score whenever the round entity's Distance changes during
 * Gameplay. Because Distance holds the total distance travelled, the score is derived from the
 * whole distance and replaces the stored value rather than adding to it.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Round;
using Zenject;

namespace Zalvevex
{
    public class AddScoreForDistanceSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        [Inject]
        readonly ScoreConfig _scoreConfig;

        public AddScoreForDistanceSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.Distance);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasDistance && entity.distance.value > 0f;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            if (_contexts.meta.gameState.current != GameState.Gameplay)
                return;
            
            var distance = entities.SingleEntity().distance.value;

            if (distance == 0f)
            {
                return;
            }

            // scorePerLvl truncates level times multiplier, then scales the base rate: level 2,
            // multiplier 0.5, base 2 and distance 10 give scorePerLvl 1 and a score of (int)(10 *
            // 2 * 2) = 40.
            int scorePerLvl = (int) (_contexts.meta.level.value * _scoreConfig.baseScoreForDistanceLvlMultiplier);
            int distanceScoreDelta =
                (int) ( distance * _scoreConfig.baseScoreForDistance * (1 + scorePerLvl));
            _contexts.meta.roundEntity.ReplaceCurrentDistanceScore(distanceScoreDelta);
        }
    }
}
