/*
 * Starts the fall visuals once the player gains the Falling flag. It adds a vertical position
 * tween starting from the current height and a scale tween; both last fallDuration and use eases
 * from PlayerConfig.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Tween;
using UnityEngine;
using Zenject;

namespace Zalvevex.Player
{
    public class AddPlayerFallingAnimationSystem : ReactiveSystem<CoreEntity>
    {
        [Inject] private readonly PlayerConfig _playerConfig;
        [Inject] private readonly TweenService _tweenService;
        private readonly Contexts _contexts;

        public AddPlayerFallingAnimationSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.Falling);
        }

        /// <summary>
        /// The Falling trigger has no Player condition, so other falling entities are filtered out
        /// here.
        /// </summary>
        protected override bool Filter(CoreEntity entity)
        {
            return entity.isPlayer && entity.isFalling;
        }

        /// <summary>
        /// Animates the unique player entity, which the filter has shown to be among the collected
        /// ones.
        /// </summary>
        protected override void Execute(List<CoreEntity> entities)
        {
            AddFallAnimation(_contexts.core.playerEntity);
            AddScaleAnimation(_contexts.core.playerEntity);
        }

        private void AddScaleAnimation(CoreEntity entity)
        {
            _tweenService.AddScaleTween(_playerConfig.parameters.fallDuration, _playerConfig.parameters.scaleEase,
                entity, 0);
        }

        /// <summary>
        /// Needs a Position component on the entity; ResetPlayer always gives the player one.
        /// </summary>
        private void AddFallAnimation(CoreEntity entity)
        {
            _tweenService.AddVerticalPositionTween(
                entity.position.value.y,
                _playerConfig.parameters.fallDistance,
                _playerConfig.parameters.fallDuration,
                _playerConfig.parameters.fallEase,
                entity,
                0.1f);
        }
    }
}
