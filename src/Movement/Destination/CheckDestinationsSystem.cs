/*
 * Reacts to movement tweens that have finished: it clears the target core entity's movement
 * destination and marks every pending move request for destruction. This is the point where a
 * completed tween ends the move in the core and requests contexts.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;

namespace Zalvevex.Movement.Destination
{
    public class CheckDestinationsSystem : ReactiveSystem<TweenEntity>
    {
        private const float arriveDistance = 0.1f;
        
        /// <summary>
        /// Live group of request entities carrying a move request, read whenever a movement tween
        /// finishes.
        /// </summary>
        private IGroup<RequestsEntity> _isMoveRequestEntity;

        public CheckDestinationsSystem(Contexts contexts) : base(contexts.tween)
        {
            _isMoveRequestEntity = contexts.requests.GetGroup(RequestsMatcher.MoveRequest);
        }
        
        protected override ICollector<TweenEntity> GetTrigger(IContext<TweenEntity> context)
        {
            return context.CreateCollector(TweenMatcher.AllOf(TweenMatcher.MovementTween, TweenMatcher.Done));
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.isMovementTween && entity.isDone && entity.hasTweenTarget;
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            foreach (var e in entities) {
                CheckDestination(e);
            }
        }

        private void CheckDestination(TweenEntity entity)
        {
            // The tween target is held as an object; targets that are not core entities are
            // ignored.
            var coreEntity = entity.tweenTarget.target as CoreEntity;
            if (coreEntity == null) {
                return;
            }

            // Guarded because Entitas throws when removing a component the entity does not have.
            if (coreEntity.hasMovementDestination) {
                coreEntity.RemoveMovementDestination();
            }

            // Every move request is flagged, not only one tied to this entity, so any finished
            // movement tween empties the whole request group.
            ConsumeMoveRequest(_isMoveRequestEntity);
        }
        
        private void ConsumeMoveRequest(IGroup<RequestsEntity> entities)
        {
            foreach(var e in entities) {
                e.flagDestroy = true;
            }
        }
    }
}
