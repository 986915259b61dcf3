/*
 * Whenever tile entities gain the Tile component, and only while the player's x + z is below 1 or
 * the revive state is Confirmed, forces tiles near the player to be safe and carves random safe
 * paths. Tiles whose x + z offset from the player is below safeZoneSizeAfterRevive are flagged
 * first. Then minSafeTileCount random walks, each starting at the player and stepping one tile
 * forward or right until no tile is indexed there, flag every tile they cross.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Revive;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class SafeZoneSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly BoardConfig _boardConfig;
        [Inject] private readonly TilePositionIndex _tileIndex;
        private readonly Contexts _contexts;
        private readonly IGroup<TilesEntity> _tiles;

        public SafeZoneSystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
            _tiles = _contexts.tiles.GetGroup(TilesMatcher.Tile);
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.Tile);
        }

        protected override bool Filter(TilesEntity entity)
        {
            // Every collected entity passes; Execute ignores the list and works on the whole tile
            // group.
            return true;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            if(!IsRoundStart())
                return;

            SetPerimeter();
            DrawPaths();
        }

        private bool IsRoundStart()
        {
            // The player counts as at game start when position x + z is below 1. This sums x and
            // z, the board plane axes.
            bool isGameStart = _contexts.core.playerEntity.position.value.x + _contexts.core.playerEntity.position.value.z < 1;
            return isGameStart || _contexts.meta.reviveState.current == ReviveState.Confirmed;
        }

        private void SetPerimeter()
        {
            var distanceFromPlayer = _boardConfig.safeZoneSizeAfterRevive;

            foreach (TilesEntity t in _tiles)
            {
                var offset = t.position.value - _contexts.core.playerEntity.position.value;
                // The signed sum of axis offsets is used as the measure, so tiles behind or beside
                // the player can score low. With a size of 3, a tile at offset (5, 0, -4) sums to
                // 1 and is marked.
                float distance = offset.x + offset.z;

                if (distance < distanceFromPlayer)
                {
                    t.isForcedSafe = true;
                }
            }
        }

        private void DrawPaths()
        {
            // Each iteration is a separate walk from the player, so walks overlap near the start;
            // the count is of walks, not tiles.
            for (var i = 0; i < _boardConfig.minSafeTileCount; i++)
            {
                DrawPath(_contexts.core.playerEntity.position.value);
            }
        }
                
        private void DrawPath(Vector3 startPos)
        {
            TilesEntity entity = _tileIndex.Get(startPos);

            // A walk ends at the first position with no indexed tile, and the recursion goes one
            // level deeper per tile crossed.
            if (entity == null)
                return;

            entity.isForcedSafe = true;

            // Moves +z or +x with equal odds, the same directions the board systems treat as ahead
            // of the player.
            Vector3 vector = Random.value > 0.5f ? Vector3.forward : Vector3.right;
            DrawPath(startPos + vector * _boardConfig.tileSize);

        }
    }
}
