/*
 * Each frame, turns every entity that faces its destination toward that destination, snapped to
 * one of two world axes and eased in through a per-frame lerp.
 */
using Entitas;
using Zalvevex.Board;
using UnityEngine;
using Zenject;

namespace Zalvevex.Movement
{
    public class FaceDestinationSystem : IExecuteSystem
    {
        private readonly IGroup<CoreEntity> _group;
        [Inject] private readonly BoardService _boardService;

        public FaceDestinationSystem(Contexts contexts)
        {
            _group = contexts.core.GetGroup(CoreMatcher.AllOf(
                CoreMatcher.FaceDestination, 
                CoreMatcher.MovementDestination,
                CoreMatcher.Rotation, 
                CoreMatcher.Position
                ));
        }
        
        public void Execute()
        {
            foreach (var entity in _group) {
                FaceDestination(entity);
            }
        }

        private void FaceDestination(CoreEntity entity)
        {
            Vector3 initial = entity.rotation.forward;
            Vector3 target = entity.movementDestination.value - entity.position.value;
            // Snaps to +Z when the direction is within 60 degrees of world forward (dot above
            // 0.5), else to +X: (1,0,1) gives about 0.707, so +Z, while (0,0,-1) gives +X.
            target = Vector3.Dot(target.normalized, Vector3.forward) > 0.5 ? Vector3.forward : Vector3.right;
            // Vector3.Lerp clamps its fraction to 1, so a large speed times deltaTime snaps
            // straight to the target axis.
            Vector3 targetDirection = Vector3.Lerp(initial, target, Time.deltaTime * entity.faceDestination.speed);
            entity.ReplaceRotation(targetDirection);
        }
    }
}
