/*
 * Buffers player turns: each batch of tap requests adds at most one direction to the shared
 * direction-change queue. Nothing is added when the queue is full, the player is killed or an
 * InputBlocked entity exists. The queue component is replaced after appending so that collectors
 * watching it, such as ConsumeNewInputSystem and RotateOnInputSystem, react.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.GameInput {
	public class AddDirectionChangeSystem : ReactiveSystem<RequestsEntity> {
		/// <summary>
		/// At most two pending turns; with two queued, further taps are dropped until one is
		/// consumed.
		/// </summary>
		private const int bufferSize = 2;

		private readonly Contexts _contexts;
		private readonly IGroup<CoreEntity> _inputBlocks;


		public AddDirectionChangeSystem(Contexts contexts) : base(contexts.requests) {
			_contexts = contexts;
			_inputBlocks = _contexts.core.GetGroup(CoreMatcher.InputBlocked);
		}

		protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context) {
			return context.CreateCollector(RequestsMatcher.TapInput);
		}

		protected override bool Filter(RequestsEntity entity) {
			return entity.hasTapInput;
		}

		protected override void Execute(List<RequestsEntity> entities) {
			if (IsBufferFull() || IsPlayerDead() || IsInputBlocked())
				return;

			// Only the newest tap in the batch is kept, e.g. taps forward then right in one cycle
			// enqueue only right.
			EnqueueDirectionChange(entities[entities.Count - 1].tapInput.direction);
		}

		private bool IsPlayerDead() {
			return _contexts.core.playerEntity.hasKilled;
		}

		private bool IsInputBlocked() {
			return _inputBlocks.count > 0;
		}

		private bool IsBufferFull() {
			return _contexts.requests.directionChangeQueue.value.Count >= bufferSize;
		}

		private void EnqueueDirectionChange(Vector3 newDir) {
			var queue = _contexts.requests.directionChangeQueue.value;
			
			queue.AddLast(newDir);
			
			// Need to mark it Change event happens
			_contexts.requests.ReplaceDirectionChangeQueue(queue);
		}

		/// <summary>
		/// Chooses a turn relative to what the player will be doing: perpendicular to the current
		/// movement if nothing is queued, else perpendicular to the last queued turn.
		/// </summary>
		private Vector3 GetNextDirection() {
			var queue = _contexts.requests.directionChangeQueue.value;
			
			if (queue.Count == 0)
				return PerpendicularToPlayer();

			return PerpendicularToLast(queue);
		}

		private Vector3 PerpendicularToPlayer() {
			var playerEntity = _contexts.core.playerEntity;
			// A dot above 0.5 means movement is mostly along forward, e.g. forward gives dot 1, so
			// right is returned; moving right gives dot 0, so forward is returned.
			return Vector3.Dot(playerEntity.movementDirection.value, Vector3.forward) > .5f ?
					Vector3.right :
					Vector3.forward;
		}

		private static Vector3 PerpendicularToLast(LinkedList<Vector3> queue) {
			// Treats every queued value other than right as forward, so it alternates between the
			// two axes.
			return queue.Last.Value == Vector3.right ?
					Vector3.forward :
					Vector3.right;
		}
	}
}
