/*
 * Puts the player into the falling state when it is killed by damage whose type is named "Fall".
 * The Falling flag it sets is the trigger for AddPlayerFallingAnimationSystem.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class AddFallingOnEmptyTileSystem : ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;

        [Inject] private readonly GameStateService _gameStateService;

        public AddFallingOnEmptyTileSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Player, CoreMatcher.Killed));
        }

        /// <summary>
        /// Skips kills of any other damage type, and skips a player that is already falling, so a
        /// repeated Fall kill does not set the flag again.
        /// </summary>
        protected override bool Filter(CoreEntity entity)
        {
            return entity.isPlayer && entity.hasKilled && entity.killed.damageType.name == "Fall" &&
                   !entity.isFalling;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            _contexts.core.playerEntity.isFalling = true;
        }
    }
}
