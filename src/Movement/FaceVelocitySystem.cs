/*
 * Each frame, turns entities that have facing velocity, rotation and movement direction toward
 * their movement direction. It blends the current forward vector toward that direction by frame
 * time times the facing speed; for example, a speed of 10 with a 0.02 s frame moves it 20% of the
 * way. Vector3.Lerp clamps the factor at 1, so large values snap the entity fully to the
 * direction.
 */
using Entitas;
using Zalvevex.Movement;
using UnityEngine;

namespace Zalvevex.Movement {
    public class FaceVelocitySystem : IExecuteSystem {
        private readonly IGroup<CoreEntity> _group;

        public FaceVelocitySystem(Contexts contexts) {
            _group = contexts.core.GetGroup(CoreMatcher.AllOf(
                CoreMatcher.FacingVelocity, CoreMatcher.Rotation, CoreMatcher.MovementDirection));
        }

        public void Execute() {
            foreach (var entity in _group) {
                FaceVelocity(entity);
            }
        }

        private void FaceVelocity(CoreEntity entity) {
            var facingDir = Vector3.Lerp(entity.rotation.forward, entity.movementDirection.value, Time.deltaTime * entity.facingVelocity.speed);
            entity.ReplaceRotation(facingDir);
        }
    }
}
