/*
 * When the revive state is Consumed, releases the player: it clears the falling flag, sets the
 * movement direction from the current position and removes the killed marker if there is one.
 * ConsumeReviveSystem, reacting to the same state, returns the game state to Gameplay.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;
    using Zalvevex.Board;
    using UnityEngine;
    using Zenject;

    public class ResumeGameSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;

        [Inject]
        private readonly BoardConfig _boardConfig;

        [Inject]
        private readonly TilePositionIndex _tileIndex;

        [Inject]
        private readonly BoardService _tileService;

        public ResumeGameSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return this._contexts.meta.hasReviveState && this._contexts.meta.reviveState.current == ReviveState.Consumed;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var playerEntity = this._contexts.core.playerEntity;
            playerEntity.isFalling = false;
            // The value is the current position plus Vector3.forward: at (4, 0, 7) it becomes (4,
            // 0, 8).
            playerEntity.ReplaceMovementDirection(this._contexts.core.playerEntity.position.value + Vector3.forward);

            if (playerEntity.hasKilled)
            {
                playerEntity.RemoveKilled();
            }
        }
    }
}
