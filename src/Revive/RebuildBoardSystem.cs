/*
 * When the revive state is Confirmed, resets the falling-tile board around the player so play can
 * go on: the last falling row is set one board length behind the player, the ending-line distance
 * modifier becomes twice the board size, the fall timer restarts, the player's scale is restored
 * and any ending-line phase is removed. It then posts a rebuild-board request entity to the
 * requests context.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;
    using Zalvevex.Board;
    using UnityEngine;
    using Zenject;

    public class RebuildBoardSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;

        [Inject]
        private readonly BoardConfig _config;

        public RebuildBoardSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Checks the unique context state rather than the passed entity; since the component
            // is unique, both are the same entity.
            return this._contexts.meta.hasReviveState && this._contexts.meta.reviveState.current == ReviveState.Confirmed;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var playerPosition = this._contexts.core.playerEntity.position.value;
            // Row just behind the player: with x 40, z 0 and boardSize 10, falling resumes from
            // row 30.
            var row = (int)(playerPosition.x + playerPosition.z - this._config.boardSize);
            this._contexts.tiles.ReplaceLastFallingRow(row);
            this._contexts.tiles.ReplaceEndingLineDistanceModificator(this._config.boardSize * 2);
            this._contexts.tiles.ReplaceTimeSinceLastFallenRow(0);
            this._contexts.core.playerEntity.ReplaceScale(Vector3.one);

            if (this._contexts.tiles.hasEndingLinePhase)
            {
                this._contexts.tiles.RemoveEndingLinePhase();
            }

            this._contexts.requests.CreateEntity().isRebuildBoardRequest = true;
        }
    }
}
