/*
 * On any frame in which tile entities were collected, scans every tileset instance and flags for
 * destruction those the player has moved past. Filter accepts everything and Execute never reads
 * the collected tiles, so they act only as a trigger.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class RemoveAgedTilesetsSystem : ReactiveSystem<TilesEntity>
    {
        readonly IGroup<TilesEntity> _tilesetGroup;
        readonly Contexts _contexts;

        [Inject]
        readonly BoardConfig _boardConfig;

        public RemoveAgedTilesetsSystem(Contexts contexts) : base(contexts.tiles)
        {
            _tilesetGroup = contexts.tiles.GetGroup(TilesMatcher.TilesetInstance);
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.Tile);
        }

        protected override bool Filter(TilesEntity entity)
        {
            return true;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            var playerEntity = _contexts.core.playerEntity;

            foreach (var tilesEntity in _tilesetGroup)
            {
                var tileset = tilesEntity.tilesetInstance.tileset;
                // The player position is measured from the tileset origin and then reduced on
                // every axis by a margin of tileDestroyDistance plus tileSize. With origin 0, size
                // (8,8), a destroy distance of 3 and a tile size of 1, a player at x 12.5 gives
                // 8.5, which is greater than 8, so the tileset is flagged. A player at x 12 gives
                // exactly 8, so the tileset stays.
                var relativePos = playerEntity.position.value - tilesEntity.tilesetInstance.origin
                                                              - Vector3.one * (_boardConfig.tileDestroyDistance + _boardConfig.tileSize);

                // Passing the far edge on either x or z is enough; tileset size y is compared
                // against world z.
                if (relativePos.x > tileset.size.x || relativePos.z > tileset.size.y)
                {
                    tilesEntity.flagDestroy = true;
                }
            }
        }
    }
}
