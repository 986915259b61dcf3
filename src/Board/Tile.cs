/*
 * Abstract base for tile type assets. It holds shared generation settings: base weight, optional
 * per-level weight config, height and rotation randomizers, noise frequency and terrain generator.
 * Subclasses fill in the abstract creation, safety and prefab members, and GetBalancedWeight
 * defers to weightConfig when one is assigned.
 */
using Zalvevex;
using UnityEngine;

namespace Zalvevex.Board
{
    public abstract class Tile : ScriptableObject
    {
        public float weight = 1;
        public bool canBeSpawnedOnSafeZone;
        public WeightConfig weightConfig;
        public TileHeightRandomizer heightRandomizer;
        public TileRotationRandomizer rotationRandomizer;
        [Tooltip("Low values -> will form groups; bigger values -> more chaotic, less grouping")]
        public float generatorFrequency = 1;
        public BaseTerrainGenerator terrainGenerator;

        public abstract void Create(TilesEntity entity);
        public abstract bool IsSafe();
        public abstract GameObject GetPrefab();

        public float GetBalancedWeight(int currentLevel)
        {
            return weightConfig == null ? weight : weightConfig.GetBalancedWeight(currentLevel);
        }

        public bool CanBeSpawned(int currentLevel)
        {
            // Like GetBalancedWeight, a missing weightConfig means the tile is available at every level.
            return weightConfig == null || weightConfig.CanBeSpawned(currentLevel);
        }
    }
}
