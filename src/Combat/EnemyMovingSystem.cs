/*
 * Notifies listeners that enemies are moving. MovingEnemySystem is a feature with a single child
 * system. That child collects entities holding both Enemy and MovementDestination, and for each
 * one calls OnEnemyMoving on every listener entity without Destroy.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class MovingEnemySystem : InjectableFeature
    {
        public MovingEnemySystem(Contexts contexts)
        {
            Add(new NotifyEnemyMovingListenersSystem(contexts));
        }
    }

    public class NotifyEnemyMovingListenersSystem : ReactiveSystem<CoreEntity>
    {
        
		private Contexts _contexts;
		private IGroup<CoreEntity> _listeners;
		
		public NotifyEnemyMovingListenersSystem(Contexts contexts) : base(contexts.core){
            _contexts = contexts;

            // The group stays live, so listeners registered later are included and entities that
            // gain Destroy drop out.
            _listeners = _contexts.core.GetGroup(CoreMatcher
                .AllOf(CoreMatcher.EnemyMovingListener)
                .NoneOf(CoreMatcher.Destroy));
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
			// Fires when an enemy gains a destination and again when the destination is replaced.
			// The collector keeps a set, so each enemy appears once per batch even after several
			// changes.
			return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Enemy, CoreMatcher.MovementDestination));
		}
	
		protected override bool Filter(CoreEntity entity) {
			return entity.isEnemy && entity.hasMovementDestination;
		}

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                foreach (var l in _listeners)
                {
                    l.enemyMovingListener.listener.OnEnemyMoving(e);
                }
            }
        }
    }
}
