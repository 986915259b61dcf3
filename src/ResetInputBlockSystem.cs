/*
 * Lifts an input block: when an InputBlocked entity loses its Timer, the flag is cleared unless
 * the entity is being destroyed or has a timer again.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex {
	public class ResetInputBlockSystem : ReactiveSystem<CoreEntity> {
		private Contexts _contexts;

		public ResetInputBlockSystem(Contexts contexts) : base(contexts.core) {
			_contexts = contexts;
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
			return context.CreateCollector(CoreMatcher.Timer.Removed());
		}

		protected override bool Filter(CoreEntity entity) {
			return entity.isInputBlocked;
		}

		protected override void Execute(List<CoreEntity> entities) {
			// Only the first collected entity is checked.
			var inputBlock = entities[0];

			// hasTimer covers a timer re-added within the same cycle, which keeps the block.
			if (inputBlock.flagDestroy || inputBlock.hasTimer)
				return;

			inputBlock.isInputBlocked = false;
		}
	}
}
