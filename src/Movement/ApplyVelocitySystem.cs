/*
 * Each frame, moves every entity that has position, movement direction and velocity by direction
 * times velocity times frame time. For example, direction (0,0,1), velocity 4 and a 0.5 s frame
 * move the entity 2 units along z. The direction is not normalized here, so its length scales each
 * step.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Movement {
    public class ApplyVelocitySystem : IExecuteSystem {
        private readonly IGroup<CoreEntity> _group;

        public ApplyVelocitySystem(Contexts contexts) {
            _group = contexts.core.GetGroup(CoreMatcher.AllOf(
                CoreMatcher.Position, CoreMatcher.MovementDirection, CoreMatcher.Velocity));
        }

        public void Execute() {
            var deltaTime = Time.deltaTime;
            foreach (var entity in _group) {
                var position = entity.position.value + entity.movementDirection.value * entity.velocity.value * deltaTime;
                entity.ReplacePosition(position);
            }
        }
    }
}
