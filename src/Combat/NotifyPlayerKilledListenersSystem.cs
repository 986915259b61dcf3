/*
 * Tells player-killed listeners when the player entity gains Killed. Each listener entity without
 * Destroy gets OnPlayerKilled with the damage type stored on the player's Killed component.
 */
using Entitas;
using TMPro;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class NotifyPlayerKilledListenersSystem : ReactiveSystem<CoreEntity> {
        
		private Contexts _contexts;
		private IGroup<CoreEntity> _listeners;

        public NotifyPlayerKilledListenersSystem(Contexts contexts) : base(contexts.core) {
            _contexts = contexts;
            
            _listeners = _contexts.core.GetGroup(CoreMatcher
                .AllOf(CoreMatcher.PlayerKilledListener)
                .NoneOf(CoreMatcher.Destroy));
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Killed, CoreMatcher.Player));
        }
    
        protected override bool Filter(CoreEntity entity) {
            return entity.hasKilled && entity.isPlayer;
        }

        protected override void Execute(System.Collections.Generic.List<CoreEntity> entities)
        {
            // Reads the player singleton instead of the batch, so listeners are called once per
            // batch. Execute only runs when the batch holds at least one entity.
            foreach (var l in _listeners)
            {
                l.playerKilledListener.listener.OnPlayerKilled(_contexts.core.playerEntity.killed.damageType);
            }
        }
    }
}
