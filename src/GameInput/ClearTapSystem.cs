/*
 * Flags every collected tap-input entity for destruction, so a tap is read only in the cycle it
 * arrives. InputSystem adds this system after AddDirectionChangeSystem, so taps are queued before
 * they are cleared.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.GameInput {
	public class ClearTapSystem : ReactiveSystem<RequestsEntity> {
		public ClearTapSystem(Contexts contexts) : base(contexts.requests) { }

		protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context) {
			return context.CreateCollector(RequestsMatcher.TapInput);
		}

		protected override bool Filter(RequestsEntity entity) {
			return entity.hasTapInput;
		}

		protected override void Execute(List<RequestsEntity> entities) {
			foreach (var e in entities)
				e.flagDestroy = true;
		}
	}
}
