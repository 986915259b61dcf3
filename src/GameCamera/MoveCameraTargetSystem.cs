/*
 * Mirrors the player's movement destination onto the camera target each time a player entity gains
 * or replaces a movement destination.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.GameCamera {
	public class MoveCameraTargetSystem : ReactiveSystem<CoreEntity> {
		readonly Contexts _contexts;
		
		public MoveCameraTargetSystem(Contexts contexts) : base(contexts.core) {
			_contexts = contexts;
		}
		
		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
			return context.CreateCollector(
				CoreMatcher.AllOf(
					CoreMatcher.MovementDestination,
					CoreMatcher.Player
				)
			);
		}
		
		protected override bool Filter(CoreEntity entity) {
			return entity.isPlayer && entity.hasMovementDestination;
		}
		
		protected override void Execute(List<CoreEntity> entities) {
			// Only the first collected entity is used; any others in the batch are ignored.
			CoreEntity player = entities[0];
			// Requires the camera target created by InitCameraTargetSystem.
			CoreEntity cameraTarget = _contexts.core.cameraTargetEntity;
			cameraTarget.ReplaceMovementDestination(player.movementDestination.value);
		}
	}
}
