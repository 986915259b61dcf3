/*
 * Consumes switch-collision core entities. For each one it finds the switch's tile entity and
 * reads its trap id and tileset parent. Every trap in that same tileset with that id is asked to
 * flip its deadly state through RequestTrapStateChange, and the collision entity is then flagged
 * for destruction so it is handled once.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Effect.Pickup;

namespace Zalvevex.Traps.RemoteTrap {
	public class SwitchCollisionSystem : ReactiveSystem<CoreEntity> {
		readonly Contexts _contexts;
		readonly IGroup<TilesEntity> _traps;

		public SwitchCollisionSystem(Contexts contexts) : base(contexts.core) {
			_contexts = contexts;
			// Holds all tile entities with a trap id. TrapTile adds that id only when trapId is 0
			// or more, so unlinked traps are never notified.
			_traps = contexts.tiles.GetGroup(TilesMatcher.TrapId);
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
			return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.SwitchCollision).NoneOf(CoreMatcher.Destroy));
		}

		protected override bool Filter(CoreEntity entity) {
			return entity.hasSwitchCollision;
		}

		protected override void Execute(List<CoreEntity> entities) {
			foreach (CoreEntity collisionEntity in entities) {
				ProcessCollisionEntity(collisionEntity);
			}
		}

		void ProcessCollisionEntity(CoreEntity collisionEntity) {
			// The switch actor must map to a tile entity that has a switch tile and a tileset
			// parent, or the lines below throw.
			TilesEntity switchEntity = _contexts.tiles.GetEntityWithActor(collisionEntity.switchCollision.switchActor);
			int trapId = switchEntity.switchTile.instance.trapId;
			TilesEntity tileset = switchEntity.tilesetChild.parent;

			NotifyTraps(trapId, tileset);

			collisionEntity.flagDestroy = true;
		}

		void NotifyTraps(int id, TilesEntity tileset) {
			foreach (TilesEntity trap in _traps) {
				int trapId = trap.trapId.value;
				TilesEntity trapTileset = trap.tilesetChild.parent;
				
				// Both the id and the tileset must match, so equal ids in different tilesets stay
				// independent: id 2 in tileset A does not toggle id 2 in tileset B.
				if (trapId == id && tileset == trapTileset) {
					// Requests the opposite of the current flag without changing isDeadly here.
					// Two switch hits in one batch therefore request the same value.
					trap.ReplaceRequestTrapStateChange(!trap.isDeadly);
				}
			}
		}
	}
}
