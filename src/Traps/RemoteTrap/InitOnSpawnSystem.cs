/*
 * When a tile entity with a trap id gains an actor during Gameplay, it resets the entity's deadly
 * flag to the trap tile's startsDeadly setting.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Traps.RemoteTrap {
	public class InitOnSpawnSystem : ReactiveSystem<TilesEntity> {
		readonly Contexts _contexts;

		public InitOnSpawnSystem(Contexts contexts) : base(contexts.tiles) {
			_contexts = contexts;
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Actor, TilesMatcher.TrapId));
		}

		protected override bool Filter(TilesEntity entity) {
			// Entities collected in any other game state fail this check and are discarded with
			// the batch, not reconsidered.
			return entity.hasActor && entity.hasTrapId && entity.hasTrapTile && _contexts.meta.gameState.current == GameState.Gameplay;
		}

		protected override void Execute(List<TilesEntity> entities) {
			foreach (TilesEntity entity in entities) {
				entity.isDeadly = entity.trapTile.instance.startsDeadly;
			}
		}
	}
}
