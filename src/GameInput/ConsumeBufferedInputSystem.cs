/*
 * Consumes queued turns when the player arrives at a tile: the trigger fires when the player stops
 * having a MovementDestination. If the game is in Gameplay, the queue is non-empty and the player
 * is neither killed nor falling, the next step is taken through ConsumeInputService.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.GameInput {
	public class ConsumeBufferedInputSystem : ReactiveSystem<CoreEntity> {
		private readonly Contexts _contexts;

		[Inject]
		private readonly ConsumeInputService _consumeInputService;

		public ConsumeBufferedInputSystem(Contexts contexts) : base(contexts.core) {
			_contexts = contexts;
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
			// Removed() fires when an entity stops matching, i.e. loses Player or
			// MovementDestination.
			return context.CreateCollector(
				CoreMatcher.AllOf(
					CoreMatcher.Player,
					CoreMatcher.MovementDestination)
					.Removed());
		}

		protected override bool Filter(CoreEntity entity) {
			// Checks that the destination really is gone and that the player is alive before
			// reacting.
			return entity.isPlayer && !entity.hasKilled && !entity.hasMovementDestination;
		}

		protected override void Execute(List<CoreEntity> entities) {
			if (_contexts.meta.gameState.current != GameState.Gameplay)
				return;

			if (_contexts.requests.directionChangeQueue.value.Count == 0)
				return;
			
			if (_contexts.core.playerEntity.hasKilled || _contexts.core.playerEntity.isFalling)
				return;

			_consumeInputService.ConsumeMovementInput();
		}
	}
}
