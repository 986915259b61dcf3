/*
 * Consumes a turn immediately when the queue changes while the player is standing still, with no
 * MovementDestination. This complements ConsumeBufferedInputSystem, which handles turns queued
 * while moving. The queue replacements done by the other input systems are what this Added
 * collector sees.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.GameInput {
	public class ConsumeNewInputSystem : ReactiveSystem<RequestsEntity> {
		private readonly Contexts _contexts;

		[Inject]
		private readonly ConsumeInputService _consumeInputService;

		public ConsumeNewInputSystem(Contexts contexts) : base(contexts.requests) {
			_contexts = contexts;
		}

		protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context) {
			return context.CreateCollector(RequestsMatcher.DirectionChangeQueue.Added());
		}

		protected override bool Filter(RequestsEntity entity) {
			return entity.hasDirectionChangeQueue;
		}

		protected override void Execute(List<RequestsEntity> entities) {
			if (_contexts.meta.gameState.current != GameState.Gameplay)
				return;

			if (_contexts.requests.directionChangeQueue.value.Count == 0)
				return;
			
			// A player already moving keeps the turn queued; the buffered system takes it on
			// arrival.
			if (_contexts.core.playerEntity.hasMovementDestination || _contexts.core.playerEntity.hasKilled || _contexts.core.playerEntity.isFalling)
				return;

			_consumeInputService.ConsumeMovementInput();
		}
	}
}
