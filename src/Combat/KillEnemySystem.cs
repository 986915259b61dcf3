/*
 * Flags each enemy for destruction as soon as it holds Killed, which ApplyDamageSystem adds.
 * Killed entities without the Enemy flag, the player among them, are left alone here.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.Combat
{
    public class KillEnemySystem : ReactiveSystem<CoreEntity>
    {
        public KillEnemySystem(Contexts contexts) : base(contexts.core)
        {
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
            foreach (var e in entities)
            {
                e.flagDestroy = true;
            }
        }
    }
}
