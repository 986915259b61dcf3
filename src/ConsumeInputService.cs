/*
 * Turns the head of the direction-change queue into the player's next step. The player faces that
 * direction and gets the adjacent tile as its movement destination, and then the head is removed.
 * With an empty queue, the player keeps its current movement direction.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex {
	public class ConsumeInputService {
		[Inject]
		private readonly Contexts _contexts;

		[Inject]
		private readonly Board.BoardService _boardService;
		
		public void ConsumeMovementInput() {
			// Order matters: SetNewDestination reads the queue head that ConsumeInputRequest then
			// removes.
			SetNewDestination();
			ConsumeInputRequest();
		}

		private void SetNewDestination() {
			var playerEntity = _contexts.core.playerEntity;
			var direction = GetNewDirection(playerEntity);
			var dest = _boardService.GetAdjentTilePosition(playerEntity.position.value, direction);
			
			playerEntity.ReplaceRotationTarget(direction);
			playerEntity.ReplaceMovementDestination(dest);
		}

		private void ConsumeInputRequest() {
			var queue = _contexts.requests.directionChangeQueue.value;
			
			if (queue.Count <= 0)
				return;
			
			queue.RemoveFirst();
			
			// Need to mark it Change event happens
			_contexts.requests.ReplaceDirectionChangeQueue(queue);
		}

		protected Vector3 GetNewDirection(CoreEntity playerEntity) {
			var queue = _contexts.requests.directionChangeQueue.value;

			// An empty queue yields the current direction, so the player continues straight one
			// tile.
			if (queue.Count == 0)
				return playerEntity.movementDirection.value;
		
			return queue.First.Value;
		}
	}
}
