/*
 * Tile type asset that, on entity creation, picks a random prefab and sets height, rotation, the
 * no-spawn flag and walkability, using the optional randomizers inherited from Tile.
 */
using System;
using UnityEngine;


namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Tiles/Basic Tile")]
    public class BasicTile : Tile
    {
        public SpawnCondition spawnCondition;
        public GameObject[] prefabs;
        public bool flagDontSpawn = false;
        public bool walkable = true;

        public override void Create(TilesEntity entity)
        {
            // An empty array would make Random.Range(0, 0) return 0 and the index fail, so the
            // missing config is reported here with a clear message.
            if (prefabs.Length == 0)
            {
                throw new Exception("Missing prefab in tile's config!");
            }

            entity.AddPrefab(prefabs[UnityEngine.Random.Range(0, prefabs.Length)]);
            entity.AddHeight(GetHeight(entity));
            entity.AddTileRotation( GetRotation(entity));
            // A tile that already has a tileset child keeps its current flag unless this asset
            // forces no-spawn; every other tile gets the asset's value.
            if (!entity.hasTilesetChild || flagDontSpawn)
            {
                entity.flagDontSpawn = flagDontSpawn;
            }

            entity.isWalkable = walkable;
        }

        public override GameObject GetPrefab()
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Length - 1
            // can be picked.
            return prefabs[UnityEngine.Random.Range(0, prefabs.Length)];
        }

        public override bool IsSafe()
        {
            return walkable;
        }


        private float GetHeight(TilesEntity te)
        {
            // Without a randomizer the height is 0; GetRotation follows the same rule.
            if (heightRandomizer != null)
            {
                return heightRandomizer.RandomizeHeight(te);
            }

            return 0;
        }

        private float GetRotation(TilesEntity te)
        {
            if (rotationRandomizer != null)
            {
                return rotationRandomizer.RandomizeRotation(te);
            }

            return 0;
        }
    }
}
