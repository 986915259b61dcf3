/*
 * Injected helper for the board systems that attaches tiles to tilesets and creates tileset
 * instance entities. SpawnChild records the parent and local position on the tile, then copies the
 * tile type the tileset defines at that position.
 */
using Zalvevex.Traps;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    public class TilesetSpawnService
    {
        [Inject]
        readonly Contexts _contexts;

        public void SpawnChild(TilesEntity tileEntity, TilesEntity tilesetEntity, Vector2Int localPos)
        {
            tileEntity.AddTilesetChild(tilesetEntity, localPos);

            var type = tilesetEntity.tilesetInstance.tileset.GetTile(localPos);
            tileEntity.AddTileType(type);
        }

        public void SpawnTilesetInstance(Vector3 origin, Tileset instance)
        {
            var entity = _contexts.tiles.CreateEntity();
            var pos = origin;
            // The origin is flattened to height zero, so every instance sits at y 0 whatever
            // height was passed in.
            pos.y = 0;
            instance.Create(entity, pos, false);
        }
    }
}
