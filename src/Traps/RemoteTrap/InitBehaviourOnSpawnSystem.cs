/*
 * When a tile entity with a trap id gains an actor during Gameplay, it switches its trap behaviour
 * on or off to match the entity's deadly flag.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Traps.RemoteTrap {
	public class InitBehaviourOnSpawnSystem : ReactiveSystem<TilesEntity> {
		readonly Contexts _contexts;

		public InitBehaviourOnSpawnSystem(Contexts contexts) : base(contexts.tiles) {
			_contexts = contexts;
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Actor, TilesMatcher.TrapId));
		}

		protected override bool Filter(TilesEntity entity) {
			// Also requires a trap tile and a trap behaviour. Entities collected outside Gameplay
			// fail here and are dropped with the batch, not retried later.
			return entity.hasActor && entity.hasTrapId && entity.hasTrapTile && entity.hasTrapBehaviour && _contexts.meta.gameState.current == GameState.Gameplay;
		}

		protected override void Execute(List<TilesEntity> entities) {
			foreach (TilesEntity entity in entities) {
				InitBehaviour(entity);
			}
		}

		protected void InitBehaviour(TilesEntity e) {
			// Runs after InitOnSpawnSystem, which is added earlier in the same feature, so
			// isDeadly has already been reset to the tile's startsDeadly value.
			var enabled = e.isDeadly;
			var trap = e.trapBehaviour.instance;
			
			if (!enabled) {
				trap.Disable();
			} else {
				trap.Enable();
			}
		}
	}
}
