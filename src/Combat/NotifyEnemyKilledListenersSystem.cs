/*
 * Fans kills out to listeners. For each non-player entity that gains Killed, every listener entity
 * without Destroy gets OnEnemyKilled with that entity and its kill damage type. The trigger
 * matches the kill counter's, so both react to the same entities, non-enemies included.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Combat
{
    public class NotifyEnemyKilledListenersSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;
        private IGroup<CoreEntity> _listeners;
        
		public NotifyEnemyKilledListenersSystem(Contexts contexts) : base(contexts.core)
		{
		    _contexts = contexts;

		    _listeners = _contexts.core.GetGroup(CoreMatcher
		        .AllOf(CoreMatcher.EnemyKilledListener)
		        .NoneOf(CoreMatcher.Destroy));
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
		    foreach (var e in entities)
            {
                foreach (var l in _listeners)
                {
                    // damageType is null when the damage entity carried no type.
                    l.enemyKilledListener.listener.OnEnemyKilled(e, e.killed.damageType);
                }
            }
		}
    }
}
