/*
 * Counts kills of non-player entities. Each batch of entities that gained Killed without the
 * Player flag adds its size to the player's enemiesKilledCount through a single Replace. Any
 * non-player entity counts, whether or not it is flagged Enemy.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Combat
{
    public class IncrementEnemiesKilledCountSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;
        public IncrementEnemiesKilledCountSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(
                CoreMatcher.AllOf(CoreMatcher.Killed).NoneOf(CoreMatcher.Player));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasKilled && !entity.isPlayer;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            // The loop counts the batch: 5 before plus 3 newly killed gives 8. The collector's set
            // makes each entity count once per batch.
            int currentCount = _contexts.core.playerEntity.enemiesKilledCount.value;
            
            foreach (var e in entities)
            {
                currentCount++;
            }
            
            _contexts.core.playerEntity.ReplaceEnemiesKilledCount(currentCount);
        }
    }
}
