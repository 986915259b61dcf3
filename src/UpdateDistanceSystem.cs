/*
 * Advances the round's distance when movement tweens on the player finish. Tween entities with
 * both MovementTween and Done whose target is a CoreEntity flagged as player are collected, and
 * each batch adds exactly one unit to Distance with delta set to 1, which in turn drives the
 * distance score and distance listeners.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using Entitas.Unity;
using Zalvevex.Round;
using UnityEngine;

namespace Zalvevex
{
    public class UpdateDistanceSystem : ReactiveSystem<TweenEntity>
    {
        const float arriveDistance = 0.1f;
        readonly IGroup<RequestsEntity> _isMoveRequestEntity;

        private readonly Contexts _contexts;

        public UpdateDistanceSystem(Contexts contexts) : base(contexts.tween)
        {
            _isMoveRequestEntity = contexts.requests.GetGroup(RequestsMatcher.MoveRequest);
            _contexts = contexts;
        }

        protected override ICollector<TweenEntity> GetTrigger(IContext<TweenEntity> context)
        {
            return context.CreateCollector(TweenMatcher.AllOf(TweenMatcher.MovementTween, TweenMatcher.Done));
        }

        protected override bool Filter(TweenEntity entity)
        {
            return entity.isMovementTween && entity.isDone && entity.hasTweenTarget && TargetIsPlayer(entity);
        }

        protected override void Execute(List<TweenEntity> entities)
        {
            // One unit per batch regardless of how many tweens finished: distance 12 becomes 13.
            _contexts.meta.roundEntity.ReplaceDistance(1 + _contexts.meta.roundEntity.distance.value, 1f);
        }

        private bool TargetIsPlayer(TweenEntity tweenEntity)
        {
            return tweenEntity.tweenTarget.target is CoreEntity &&
                   (tweenEntity.tweenTarget.target as CoreEntity).isPlayer;
        }
    }
}
