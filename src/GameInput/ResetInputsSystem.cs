/*
 * On entering the given state (PreGameplay and Revive in InputSystem), destroys pending taps and
 * empties the turn queue, so input from before the round is not carried into it.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.GameInput {
	public class ResetInputsSystem : EnterGameStateSystem {
		private readonly IGroup<RequestsEntity> _inputs;

		public ResetInputsSystem(Contexts contexts, GameState state) : base(contexts, state) {
			_inputs = contexts.requests.GetGroup(RequestsMatcher.TapInput);
			_contexts = contexts;
		}

		protected override void OnEnter(GameState previous) {
			RemoveTaps();
			ClearQueue();
		}

		private void RemoveTaps() {
			foreach (var e in _inputs)
				e.flagDestroy = true;
		}

		private void ClearQueue() {
			var queue = _contexts.requests.directionChangeQueue.value;
			// The same list is cleared in place, then re-set so that watchers see the change.
			queue.Clear();
			
			// Need to mark it Change event happens
			_contexts.requests.ReplaceDirectionChangeQueue(queue);
		}
	}
}
