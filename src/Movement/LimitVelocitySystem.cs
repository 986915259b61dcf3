/*
 * Caps velocity at the entity's maximum velocity. It reacts whenever velocity or maximum velocity
 * is set on an entity that has both, and clamps the velocity down; for example, 12 with a maximum
 * of 10 becomes 10. Values at or below the maximum, including negative ones, are left untouched.
 * Its own Replace collects the entity again, but on the next pass the velocity already equals the
 * maximum, so nothing changes.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;

namespace Zalvevex.Movement {
    public class LimitVelocitySystem : ReactiveSystem<CoreEntity> {
        public LimitVelocitySystem(Contexts contexts) : base(contexts.core) { }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Velocity, CoreMatcher.MaxVelocity));
        }

        protected override bool Filter(CoreEntity entity) {
            return entity.hasVelocity && entity.hasMaxVelocity;
        }

        protected override void Execute(List<CoreEntity> entities) {
            foreach (var entity in entities) {
                if (entity.velocity.value > entity.maxVelocity.value) {
                    entity.ReplaceVelocity(entity.maxVelocity.value);
                }
            }
        }
    }
}
