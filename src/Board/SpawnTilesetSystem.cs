using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    /// <summary>
    /// Tries to place one of the biome's tilesets with its origin on a free tile that has just
    /// left the New phase. Every cell of the tileset must be free: no tile yet, or a tile that is
    /// not yet typed, not a tileset child, not forced safe and not blocked; and none may lie past
    /// the row where the ending line starts. At most one tileset is placed per batch, so two
    /// spawned in the same frame never overlap.
    /// </summary>
    public class SpawnTilesetSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly TilesetSpawnService _spawnService;
        [Inject] private readonly TilePositionIndex _tileIndex;
        [Inject] private readonly BiomeService _biomeService;
        [Inject] private readonly LevelsService _levelsService;
        [Inject] private readonly BoardConfig _boardConfig;

        private readonly Contexts _contexts;

        public SpawnTilesetSystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileGenerationPhase));
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.isTile && entity.hasTileGenerationPhase &&
                   entity.tileGenerationPhase.value == TileGenerationPhase.TilesetChildrenDone &&
                   IsFree(entity);
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            var tilesets = GetCandidates();
            if (tilesets.Count == 0)
            {
                return;
            }

            var level = _levelsService.CurrentLevel;
            foreach (var entity in entities)
            {
                // One draw per tile, as with pickups; a failed draw leaves the tile alone.
                var tileset = tilesets[Random.Range(0, tilesets.Count)];
                var origin = entity.position.value;
                if (!FitsAt(tileset, entity.tileCoords) || !tileset.CanSpawn(origin, level))
                {
                    continue;
                }

                _spawnService.SpawnTilesetInstance(origin, tileset);
                return;
            }
        }

        private List<Tileset> GetCandidates()
        {
            var result = new List<Tileset>();
            foreach (var tileset in _biomeService.Get().tilesets)
            {
                // The bonfire only starts a round; BoardService places it.
                if (tileset != null && !tileset.isBonfire)
                {
                    result.Add(tileset);
                }
            }

            return result;
        }

        private bool FitsAt(Tileset tileset, TileCoordsComponent origin)
        {
            var lastRow = BoardRows.EndingLineStart(_contexts, _levelsService);
            for (var x = 0; x < tileset.size.x; x++)
            {
                for (var y = 0; y < tileset.size.y; y++)
                {
                    var cellX = origin.x + x;
                    var cellY = origin.y + y;
                    if (cellX + cellY > lastRow)
                    {
                        return false;
                    }

                    var tile = _tileIndex.Get(cellX, cellY);
                    if (tile != null && !IsFree(tile))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool IsFree(TilesEntity tile)
        {
            return tile.isEnabled && !tile.flagDestroy && !tile.isFalling && !tile.hasTilesetChild &&
                   !tile.hasTileType && !tile.isForcedSafe && !tile.flagDontSpawn &&
                   tile.hasTileGenerationPhase &&
                   tile.tileGenerationPhase.value <= TileGenerationPhase.TilesetChildrenDone;
        }
    }
}
