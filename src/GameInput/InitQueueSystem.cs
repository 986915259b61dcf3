/*
 * Creates the empty direction-change queue as a unique requests component. The input systems read
 * it without null checks, so InputSystem runs this first.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.GameInput {
	public class InitQueueSystem : IInitializeSystem {
		private readonly Contexts _contexts;

		public InitQueueSystem(Contexts contexts) {
			_contexts = contexts;
		}

		public void Initialize() {
			_contexts.requests.SetDirectionChangeQueue(new LinkedList<Vector3>());
		}
	}
}
