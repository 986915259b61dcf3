/*
 * Turns the player toward the next queued direction as soon as the queue component is added or
 * replaced, before that turn is consumed. An empty queue leaves the rotation target as it is.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.GameInput {
	public class RotateOnInputSystem : ReactiveSystem<RequestsEntity> {
		private readonly Contexts _contexts;

		public RotateOnInputSystem(Contexts contexts) : base(contexts.requests) {
			_contexts = contexts;
		}

		protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context) {
			return context.CreateCollector(RequestsMatcher.DirectionChangeQueue);
		}

		protected override bool Filter(RequestsEntity entity) {
			return entity.hasDirectionChangeQueue;
		}

		protected override void Execute(List<RequestsEntity> entities) {
			// The queue is a unique component, so the batch holds its single entity.
			var queue = entities[0].directionChangeQueue.value;

			if (queue.Count < 1)
				// No input
				return;
			
			var playerEntity = _contexts.core.playerEntity;
			playerEntity.ReplaceRotationTarget(queue.First.Value);
		}
	}
}
