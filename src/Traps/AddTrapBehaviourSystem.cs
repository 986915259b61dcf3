/*
 * When a trap tile entity has an actor, looks for an ITrapBehaviour on the actor's game object and
 * stores it as the entity's trap-behaviour component.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Traps {
	public class AddTrapBehaviourSystem : ReactiveSystem<TilesEntity> {
		public AddTrapBehaviourSystem(Contexts contexts) : base(contexts.tiles) {
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Actor, TilesMatcher.Trap));
		}

		protected override bool Filter(TilesEntity entity) {
			return entity.hasActor && entity.isTrap;
		}

		protected override void Execute(List<TilesEntity> entities) {
			foreach (TilesEntity entity in entities) {
				var gameObject = entity.actor.instance.GetGameObject();
				var prop = gameObject.GetComponent<ITrapBehaviour>();
				// Objects without such a component get no trap behaviour, which is why
				// InitBehaviourOnSpawnSystem checks hasTrapBehaviour.
				if (prop != null) {
					entity.AddTrapBehaviour(prop);
				}
			}
		}
	}
}
