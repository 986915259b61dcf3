/*
 * Reacts when a core entity gains or replaces a movement destination and stores a unit direction
 * toward it, flattened onto the horizontal plane, as the entity's movement direction. Entities
 * without a position or speed are skipped by the filter.
 */
using Entitas;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace Zalvevex.Movement.Destination
{
    public class ApplyDirectionSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;
        [Inject] private PlayerConfig _playerConfig;
        [Inject] private readonly Tween.TweenService _tweenService;

        public ApplyDirectionSystem(Contexts contexts)
            : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.MovementDestination);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasMovementDestination && entity.hasPosition && entity.hasSpeed;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities) {
                UpdateDirection(e);
            }
        }

        /// <summary>
        /// Marks for destruction each tween entity aimed at this core entity that carries a
        /// position tween; other tween kinds on the same target are left alone.
        /// </summary>
        private void KillCurrentTweens(CoreEntity coreEntity)
        {
            foreach (var tween in _contexts.tween.GetEntitiesWithTweenTarget(coreEntity)) {
                if (tween.hasTweenPosition) {
                    tween.flagDestroy = true;
                }
            }
        }

        private static void UpdateDirection(CoreEntity entity)
        {
            var direction = GetDestinationDirection(entity);
            entity.ReplaceMovementDirection(direction);
        }

        private static Vector3 GetDestinationDirection(CoreEntity entity)
        {
            var direction = entity.movementDestination.value - entity.position.value;
            // Zeroing y keeps the direction horizontal: destination (3,5,4) from position (0,1,0)
            // gives (3,0,4), which normalizes to (0.6,0,0.8).
            direction.y = 0;
            // When destination and position match in x and z, Unity's normalized returns the zero
            // vector, so the stored direction is zero.
            return direction.normalized;
        }
    }
}
