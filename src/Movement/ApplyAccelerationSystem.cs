/*
 * Each frame, increases the scalar velocity of every core entity that has both acceleration and
 * velocity. The increase is acceleration times frame time; for example, 5 + 2 * 0.5 = 6. Replacing
 * the velocity lets LimitVelocitySystem react to it.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Movement {
    public class ApplyAccelerationSystem : IExecuteSystem {
        private readonly IGroup<CoreEntity> _group;

        public ApplyAccelerationSystem(Contexts contexts) {
            _group = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Acceleration, CoreMatcher.Velocity));
        }

        public void Execute() {
            var deltaTime = Time.deltaTime;
            foreach (var entity in _group) {
                var velocity = entity.velocity.value + entity.acceleration.value * deltaTime;
                entity.ReplaceVelocity(velocity);
            }
        }
    }
}
