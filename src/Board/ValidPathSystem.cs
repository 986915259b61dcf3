/*
 * Marks each newly generated tile as a valid path or not, then moves it to the Validated phase.
 * Validity is decided recursively: the player's cell is valid, tiles behind the player or of an
 * unsafe type are invalid, and any other tile is valid when its left or back neighbour, found
 * through BoardService, can reach the player by the same rules. Every tile visited in the
 * recursion has its isValidPath written, not just the tile being processed.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using Zalvevex.Player;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class ValidPathSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly BoardService _boardService;
        [Inject] private readonly EnemyPositionIndex _enemyIndex;
        private readonly Contexts _contexts;

        public ValidPathSystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.TileGenerationPhase,TilesMatcher.Tile,TilesMatcher.TileType));
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.isTile && entity.hasTileType && entity.hasTileGenerationPhase && entity.tileGenerationPhase.value == TileGenerationPhase.Generated;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            var _playerEntity = _contexts.core.playerEntity;
            foreach (var entity in entities)
            {
                // The return value is not needed; the answers are recorded as isValidPath on each
                // visited tile.
                CanReachPlayer(entity,_playerEntity);
                // Once the phase is Validated, this system's Filter, which accepts only Generated,
                // rejects the tile, so it is not processed again. MarkAccesibleTilesSystem also
                // accepts Validated tiles.
                MarkValidated(entity);
            }
        }

        private void MarkValidated(TilesEntity e)
        {
            e.ReplaceTileGenerationPhase(TileGenerationPhase.Validated);
        }

        private bool CanReachPlayer(TilesEntity entity, CoreEntity _playerEntity)
        {
            if (entity == null)
            {
                return false;
            }

            if (IsPlayerTile(entity, _playerEntity))
            {
                // The player's own cell is the anchor where every valid chain ends.
                return SetValid(entity, true);
            }
            if (IsBehindPlayer(entity,_playerEntity))
            {
                return SetValid(entity, false);
            }
            if (!IsSafe(entity, _playerEntity))
            {
                return SetValid(entity, false);
            }

            var leftNeighbour = _boardService.GetAdjentTile(entity, Vector3.left);
            var backNeighbour = _boardService.GetAdjentTile(entity, Vector3.back);

            // With neither neighbour present there is no route toward the player.
            if (leftNeighbour == null && backNeighbour == null)
            {
                return SetValid(entity,false);
            }

            // The back neighbour is visited only when the left one fails. Each step lowers a cell
            // coordinate, and cells below the player's stop at IsBehindPlayer, so the recursion
            // always ends.
            bool foundValidPath =  CanReachPlayer(leftNeighbour,_playerEntity) || CanReachPlayer(backNeighbour,_playerEntity);
            return SetValid(entity,foundValidPath);
        }

        private bool SetValid(TilesEntity entity, bool value)
        {
            entity.isValidPath = value;
            return value;
        }

        private bool IsPlayerTile(TilesEntity entity, CoreEntity _playerEntity)
        {
            // The tile's cell, as the player's tileCoords, is its position divided by tileSize.
            var cell = _boardService.GetTileCoords(entity.position.value);
            return cell.x == _playerEntity.tileCoords.x && cell.y == _playerEntity.tileCoords.y;
        }

        private bool IsBehindPlayer(TilesEntity entity, CoreEntity _playerEntity)
        {
            var cell = _boardService.GetTileCoords(entity.position.value);
            // With the player at cell (3,5), a tile at (4,4) is behind because 4 < 5.
            return cell.x < _playerEntity.tileCoords.x || cell.y < _playerEntity.tileCoords.y;
        }

        private bool IsSafe(TilesEntity entity, CoreEntity _playerEntity)
        {
            var enemyEntity = _enemyIndex.Get(entity.position.value);
            
   
            // Only the tile type decides safety; a tile without a TileType counts as unsafe.
            if (!entity.hasTileType)
                return false;

            if (entity.tileType.value.IsSafe())
                return true;

            return false;
        }
    }
}
