/*
 * Reacts to a tileset instance being added by walking every cell of its size rectangle from the
 * instance origin. It looks up the tile already standing in each cell through the position index
 * and hands each unclaimed one to the spawn service with its local cell.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    /// <summary>
    /// Counterpart of AddExistingChildrenSystem: a tileset that has just been spawned claims the
    /// tiles already standing inside it. Tiles created later are claimed by
    /// AddExistingChildrenSystem.
    /// </summary>
    public class AddNewChildrenSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly TilesetSpawnService _spawnService;
        [Inject] private readonly TilePositionIndex _tileIndex;

        public AddNewChildrenSystem(Contexts contexts) : base(contexts.tiles)
        {
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.TilesetInstance.Added());
        }

        protected override bool Filter(TilesEntity entity)
        {
            // A destroyed tileset claims nothing, even if it was added this frame.
            return entity.hasTilesetInstance && !entity.flagDestroy;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesetEntity in entities)
            {
                var instance = tilesetEntity.tilesetInstance;
                for (var x = 0; x < instance.tileset.size.x; x++)
                {
                    for (var y = 0; y < instance.tileset.size.y; y++)
                    {
                        // Tileset y runs along world z, so with origin (4,0,6) cell (1,2) is
                        // looked up at (5,0,8).
                        var tile = _tileIndex.Get(instance.origin + new Vector3(x, 0, y));
                        // Skips empty cells and tiles already typed or claimed, so no tile gets
                        // two parents.
                        if (tile == null || tile.flagDestroy || tile.hasTilesetChild || tile.hasTileType)
                        {
                            continue;
                        }

                        // The local cell passed here is the one the tileset's own lookups use for
                        // this tile.
                        _spawnService.SpawnChild(tile, tilesetEntity, new Vector2Int(x, y));
                    }
                }
            }
        }
    }
}
