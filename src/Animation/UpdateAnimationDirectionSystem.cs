using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Animation
{
    /// <summary>
    /// On each movement direction change, sets the entity's own direction view, and for the player
    /// also the views that sit on entities without a direction of their own. The board only runs
    /// forward (+Z) and right (+X); a heading closer to forward counts as left.
    /// </summary>
    public class UpdateAnimationDirectionSystem : ReactiveSystem<CoreEntity>
    {
        private readonly IGroup<CoreEntity> _standaloneViews;

        public UpdateAnimationDirectionSystem(Contexts contexts) : base(contexts.core)
        {
            _standaloneViews = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.AnimationDirectionView)
                .NoneOf(CoreMatcher.MovementDirection));
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.MovementDirection);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasMovementDirection && (entity.hasAnimationDirectionView || entity.isPlayer);
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var entity in entities)
            {
                var direction = entity.movementDirection.value;
                var left = direction.z > direction.x;
                var speed = entity.hasSpeed ? entity.speed.value : 1f;

                if (entity.hasAnimationDirectionView)
                {
                    entity.animationDirectionView.instance.SetDirection(left, speed);
                }

                if (!entity.isPlayer)
                {
                    continue;
                }

                foreach (var view in _standaloneViews)
                {
                    view.animationDirectionView.instance.SetDirection(left, speed);
                }
            }
        }
    }
}
