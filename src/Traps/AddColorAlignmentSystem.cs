/*
 * Gives each trap tile entity a colour alignment of 1 once it has both an actor and the trap flag.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Traps {
	public class AddColorAlignmentSystem : ReactiveSystem<TilesEntity> {
		Contexts _contexts;

		public AddColorAlignmentSystem(Contexts contexts) : base(contexts.tiles) {
			_contexts = contexts;
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Actor, TilesMatcher.Trap));
		}

		protected override bool Filter(TilesEntity entity) {
			return entity.hasActor && entity.isTrap;
		}

		protected override void Execute(List<TilesEntity> entities) {
			foreach (TilesEntity entity in entities) {
				// Uses Add rather than Replace, so the entity must not already have an alignment
				// or Entitas throws.
				entity.AddColorAlignment(1);
			}
		}
	}
}
