/*
 * Raises the frenzy level when enemies are killed. Every batch of kills restarts the countdown at
 * timeToLevel. If a countdown was already running, the level also goes up by one, capped at
 * maxLevel.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class IncreaseFrenzyLevelSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
    
        [Inject]
        private readonly FrenzyConfig _frenzyConfig;
    
        public IncreaseFrenzyLevelSystem(Contexts contexts)
            : base(contexts.core)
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
            // The first kill only starts the timer. From level 0, a second kill before the timer
            // expires gives level 1. Several kills in one frame count as one.
            if (_contexts.core.frenzyLevelEntity.hasFrenzyTimer)
            {
                int currentLevel = _contexts.core.frenzyLevel.value;

                if (currentLevel < _frenzyConfig.maxLevel)
                {
                    _contexts.core.ReplaceFrenzyLevel(currentLevel + 1);
                }
            }

            _contexts.core.frenzyLevelEntity.ReplaceFrenzyTimer(_frenzyConfig.timeToLevel);
        }
    }
}
