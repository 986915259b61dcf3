/*
 * Decides whether a board element asset may spawn at a position and at the current level. The
 * spawn condition, when one is set, is checked first and the weighted random roll second. When the
 * element is created, the condition is told so it can record the spawn.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Board
{
    public abstract class BoardElement : ScriptableObject
    {
        public SpawnCondition spawnCondition;
        
        public WeightConfig spawnChanceConfig;

        public float GetBalancedSpawnChance(int currentLevel) =>
            spawnChanceConfig.CanBeSpawned(currentLevel)
                ? spawnChanceConfig.GetBalancedWeight(currentLevel)
                : 0;
        
        /// <summary>
        /// ignoreChance skips only the random roll. A level where CanBeSpawned fails gives a chance
        /// of 0, so the roll almost always fails.
        /// </summary>
        public bool CanSpawn(Vector3 position, int currentLevel, bool ignoreChance = false) =>
            (spawnCondition == null || spawnCondition.CanSpawn(this, position)) &&
            (ignoreChance || Random.value <= GetBalancedSpawnChance(currentLevel));

        /// <summary>
        /// Forced creation does not record the spawn, so forced elements never count toward a
        /// condition's limits or intervals.
        /// </summary>
        public virtual void Create(IEntity entity, Vector3 position, bool forced = false)
        {
            if (!forced && spawnCondition != null)
            {
                spawnCondition.Spawned(this, position);
            }
        }
    }
}
