/*
 * Attaches each tile entity that has just entered the New generation phase to any tileset instance
 * whose footprint covers the tile's position, then moves the tile to the TilesetChildrenDone
 * phase. Every tile is checked against every entity in the tileset group, and the injected spawn
 * service does the actual attaching.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class AddExistingChildrenSystem : ReactiveSystem<TilesEntity>
    {
        readonly IGroup<TilesEntity> _tilesetGroup;

        [Inject]
        readonly TilesetSpawnService _spawnService;

        public AddExistingChildrenSystem(Contexts contexts) : base(contexts.tiles)
        {
            _tilesetGroup = contexts.tiles.GetGroup(TilesMatcher.TilesetInstance);
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileGenerationPhase));
        }

        protected override bool Filter(TilesEntity entity)
        {
            // The phase is checked again because a collected entity's phase may have changed
            // before Execute runs, and only tiles still in New are processed.
            return entity.isTile
                   && entity.hasTileGenerationPhase
                   && entity.tileGenerationPhase.value == TileGenerationPhase.New;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesEntity in entities)
            {
                AddChildren(tilesEntity);
                // The phase advances even when no tileset covered the tile, so each tile is
                // processed once whatever the result.
                MarkDone(tilesEntity);
            }
        }

        void MarkDone(TilesEntity tilesEntity)
        {
            tilesEntity.ReplaceTileGenerationPhase(TileGenerationPhase.TilesetChildrenDone);
        }

        void AddChildren(TilesEntity tileEntity)
        {
            foreach (var tilesetEntity in _tilesetGroup)
            {
                CheckTile(tileEntity, tilesetEntity);
            }
        }

        void CheckTile(TilesEntity tileEntity, TilesEntity tilesetEntity)
        {
            var instance = tilesetEntity.tilesetInstance;
            var position = tileEntity.position.value;
            // World x maps to the local column and world z to the local row. For example, a tile
            // at (5,0,7) with origin (3,0,4) gives localPos (2,3), which lies inside a size (4,4)
            // tileset because the upper bound is exclusive; a local x of 4 would be rejected.
            var childOffset = position - instance.origin;

            var localPos = new Vector2Int(
                Mathf.RoundToInt(childOffset.x),
                Mathf.RoundToInt(childOffset.z)
            );

            if (localPos.x < 0 || localPos.y < 0 || localPos.x >= instance.tileset.size.x ||
                localPos.y >= instance.tileset.size.y)
            {
                return;
            }

            // A tile that is already a child keeps its first parent, so where tilesets overlap,
            // the first matching one in group order wins.
            if (tileEntity.hasTilesetChild)
            {
                return;
            }

            _spawnService.SpawnChild(tileEntity, tilesetEntity, localPos);
        }
    }
}
