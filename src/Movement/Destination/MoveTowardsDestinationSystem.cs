/*
 * Starts a position tween from the entity toward its newly set movement destination and tags it as
 * a movement tween. When that tween is done, CheckDestinationsSystem picks up the tag and removes
 * the destination, which ends the move.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Movement.Destination
{
    public class MoveTowardsDestinationSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;
        [Inject] private PlayerConfig _playerConfig;
        [Inject] private readonly Tween.TweenService _tweenService;

        public MoveTowardsDestinationSystem(Contexts contexts)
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
                AddTween(e);
            }
        }

        private void AddTween(CoreEntity entity)
        {
            // Entities without their own movement ease get a linear tween.
            var ease = entity.hasMovementEase ? entity.movementEase.value : Ease.Linear;
            // Duration is the reciprocal of speed whatever the distance: speed 4 gives a
            // 0.25-second tween for a destination one unit or three units away. A speed of zero
            // makes the float division give positive infinity.
            var tweenEntity = _tweenService.AddPositionTween(entity, entity.movementDestination.value, 1f / entity.speed.value, ease);
            // This tag is what CheckDestinationsSystem's collector matches together with Done.
            tweenEntity.isMovementTween = true;
        }
        
        private static Vector3 GetDestinationDirection(CoreEntity entity)
        {
            var direction = entity.movementDestination.value - entity.position.value;
            direction.y = 0;
            return direction.normalized;
        }
    }
}
