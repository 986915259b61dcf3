/*
 * Recomputes an accessible flag over a square window of tiles around the player whenever a tile
 * reaches the Generated phase. The window runs from tileDestroyDistance tiles behind the player to
 * boardSize + 1 tiles ahead on both x and z, and each tile found in the position index is judged
 * in turn. A tile is accessible when it is generated or validated, safe, walkable, not behind the
 * player and free of an enemy of another color, and it is also either the player's own cell or
 * next to an accessible tile on its left or back.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class MarkAccesibleTilesSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly TilePositionIndex _tileIndex;
        [Inject] private readonly EnemyPositionIndex _enemyIndex;
        [Inject] private readonly BoardConfig _boardConfig;
        private readonly Contexts _contexts;

        private CoreEntity _playerEntity;

        public MarkAccesibleTilesSystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.TileGenerationPhase);
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.isTile && entity.hasTileGenerationPhase && entity.tileGenerationPhase.value == TileGenerationPhase.Generated;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            // Cached in a field because IsAccessible and its helpers read the player while
            // marking.
            _playerEntity = _contexts.core.playerEntity;

            var playerPosition = _playerEntity.position.value;
            // With tileSize 2, tileDestroyDistance 3 and boardSize 10, the scan runs from 6 units
            // behind the player to 22 units ahead on each axis, in steps of 2.
            var distance = _boardConfig.tileSize * _boardConfig.tileDestroyDistance;
            var boardFarSide = _boardConfig.tileSize * (_boardConfig.boardSize + 1);
            // x is the outer loop and z the inner, both increasing, so a tile's left neighbour (x
            // - tileSize) and back neighbour (z - tileSize) are already marked in this pass when
            // CheckNeighbours reads them. Reversing either loop would make tiles read flags from
            // an earlier pass.
            for (var x = playerPosition.x - distance; x <= playerPosition.x + boardFarSide; x += _boardConfig.tileSize)
            {
                for (var y = playerPosition.z - distance; y <= playerPosition.z + boardFarSide; y += _boardConfig.tileSize)
                {
                    MarkTile(_tileIndex.Get(new Vector3(x, 0, y)));
                }
            }
        }

        private void MarkTile(TilesEntity tile)
        {
            if (tile == null)
            {
                return;
            }

            tile.isAccesible = IsAccessible(tile);
        }

        private bool IsAccessible(TilesEntity tile)
        {
            // A tile still in an earlier phase counts as inaccessible, which also blocks chains
            // passing through it.
            if (!tile.hasTileGenerationPhase || (tile.tileGenerationPhase.value != TileGenerationPhase.Generated && tile.tileGenerationPhase.value != TileGenerationPhase.Validated))
            {
                return false;
            }

            if (!tile.tileType.value.IsSafe())
            {
                return false;
            }

            if (!tile.isWalkable)
            {
                return false;
            }

            if (IsBehindPlayer(tile))
            {
                return false;
            }

            // An enemy of the player's own color does not block the tile.
            var enemyEntity = _enemyIndex.Get(tile.position.value);
            if (enemyEntity != null && enemyEntity.colorAlignment.value != _playerEntity.colorAlignment.value)
            {
                return false;
            }

            // The player's cell is the seed: it needs no accessible neighbour, and every other
            // tile becomes accessible only through a chain of left or back links leading to it.
            if (IsPlayerPosition(tile))
            {
                return true;
            }

            return CheckNeighbours(tile);
        }

        private bool IsPlayerPosition(TilesEntity tile)
        {
            return NormalizePosition(tile.position.value) == NormalizePosition(_playerEntity.position.value);
        }

        private bool IsBehindPlayer(TilesEntity tile)
        {
            Vector2Int playerPos = NormalizePosition(_playerEntity.position.value);
            Vector2Int tilePos = NormalizePosition(tile.position.value);
            // Compares grid cells, so a tile behind on either axis is excluded; with the player at
            // cell (4,7), a tile at (5,6) is behind because 6 < 7.
            return tilePos.x < playerPos.x || tilePos.y < playerPos.y;
        }

        private bool CheckNeighbours(TilesEntity tile)
        {
            var neighbourPosition = tile.position.value;
            var leftNeighbour = _tileIndex.Get(neighbourPosition + Vector3.left * _boardConfig.tileSize);
            var backNeighbour = _tileIndex.Get(neighbourPosition + Vector3.back * _boardConfig.tileSize);

            // One accessible neighbour is enough; a missing neighbour counts as not accessible.
            if ((leftNeighbour == null || !leftNeighbour.isAccesible) && (backNeighbour == null || !backNeighbour.isAccesible))
            {
                return false;
            }

            return true;
        }

        private Vector2Int NormalizePosition(Vector3 position)
        {
            // Rounding to the nearest cell absorbs float drift in positions; with tileSize 2, x
            // 5.9 becomes cell 3.
            return new Vector2Int(Mathf.RoundToInt(position.x / _boardConfig.tileSize), Mathf.RoundToInt(position.z / _boardConfig.tileSize));
        }
    }
}
