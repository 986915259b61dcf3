/*
 * Describes a reusable block of the board as a ScriptableObject. It holds a grid of tiles stored
 * row by row, plus pickups, enemies and cells that must stay free of spawns, all at positions
 * local to the block. Lookups by position scan the lists one by one and return null when nothing
 * matches. Create adds a TilesetInstance component that records where the block was placed, and
 * Mirror transposes the whole asset in place.
 */
namespace Zalvevex.Board
{
    using System.Collections.Generic;
    using Combat;
    using Effect.Pickup;
    using Entitas;
    using UnityEngine;

    /// <summary>
    /// Tileset can contain multiple tiles and relative positions of pickups
    /// Used as composite element
    /// </summary>
    [CreateAssetMenu(menuName = "Tiles/Tileset")]
    public class Tileset : BoardElement
    {
        public Vector2Int size;

        public List<Enemy> customEnemies;

        public List<Tile> tiles;

        public List<TilesetPickup> pickups;

        /// <summary>
        /// Positions where enemies and pickups should not spawn
        /// </summary>
        public List<Vector2Int> dontSpawnTiles;

        public List<TilesetEnemy> tilesetEnemies;
        public bool isBonfire;

        public bool isPreview;

        [Header("Leave blank if the whole tileset should be displayed on MainMenu")]
        public Vector2Int previewSize;

        public Tile GetTile(int x, int y)
        {
            // The index is row-major: with size (3, 2), cell (1, 1) maps to 1*3+1 = 4. Only
            // indices past the end of the list return null, so an x beyond size.x lands in the
            // next row.
            int idx = y * size.x + x;
            return idx >= tiles.Count ? null : tiles[y * size.x + x];
        }

        public Vector2Int GetPreviewSize()
        {
            // A zero preview size means the full size is used.
            return previewSize == Vector2Int.zero ? size : previewSize;
        }

        public Tile GetTile(Vector2Int pos)
        {
            return GetTile(pos.x, pos.y);
        }

        public BasicPickup GetPickup(Vector2Int pos)
        {
            foreach (var tilesetPickup in pickups)
            {
                // When several pickups share a position, the first one in the list is returned.
                if (tilesetPickup.pos == pos)
                    return tilesetPickup.pickup;
            }

            return null;
        }

        public BasicEnemy GetEnemy(Vector2Int pos, out EnemyStrength strength)
        {
            foreach (var tilesetEnemy in tilesetEnemies)
            {
                if (tilesetEnemy.pos == pos)
                {
                    strength = tilesetEnemy.strength;
                    return tilesetEnemy.enemy;
                }
            }

            // With no enemy at pos, the out parameter still has to be assigned, so callers receive
            // null together with Stronger.
            strength = EnemyStrength.Stronger;
            return null;
        }

        public bool IsDontSpawn(Vector2Int pos)
        {
            foreach (var p in dontSpawnTiles)
            {
                if (p == pos)
                    return true;
            }

            // A cell that holds a pickup also counts as no-spawn, even if it is not listed in
            // dontSpawnTiles.
            foreach (var p in pickups)
            {
                if (p.pos == pos)
                    return true;
            }

            return false;
        }

        public override void Create(IEntity entity, Vector3 position, bool forced = false)
        {
            base.Create(entity, position, forced);
            var boardEntity = entity as TilesEntity;
            // Records the placement origin and this asset on the tile entity.
            boardEntity.AddTilesetInstance(position, this);
        }

        /// <summary>
        /// Transposes the tileset in place, swapping x and y of size, tiles, no-spawn tiles, pickups
        /// and enemies; it changes the asset itself.
        /// </summary>
        public void Mirror()
        {
            // Size is swapped first, so inside the loop size.x is the new width and size.y is the
            // old width. Example: old size (3, 2) becomes (2, 3). New index 1 is new cell (1, 0),
            // and it is read from old index (1 % 2) * 3 + 1 / 2 = 3, which is old cell (0, 1).
            size = new Vector2Int(size.y, size.x);
            var newTiles = new List<Tile>();
            for (var i = 0; i < tiles.Count; i++)
            {
                newTiles.Add(tiles[(i % size.x) * size.y + (i / size.x)]);
            }

            tiles = newTiles;

            for (var i = 0; i < dontSpawnTiles.Count; i++)
            {
                dontSpawnTiles[i] = new Vector2Int(dontSpawnTiles[i].y, dontSpawnTiles[i].x);
            }

            for (var i = 0; i < pickups.Count; i++)
            {
                // The entry is read, changed and stored back, so the update also holds if
                // TilesetPickup is a value type.
                var tilesetPickup = pickups[i];
                tilesetPickup.pos = new Vector2Int(tilesetPickup.pos.y, tilesetPickup.pos.x);
                pickups[i] = tilesetPickup;
            }

            for (var i = 0; i < tilesetEnemies.Count; i++)
            {
                var tilesetEnemy = tilesetEnemies[i];
                tilesetEnemy.pos = new Vector2Int(tilesetEnemy.pos.y, tilesetEnemy.pos.x);
                tilesetEnemies[i] = tilesetEnemy;
            }
        }
    }
}
