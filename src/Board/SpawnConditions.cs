/*
 * Spawn condition assets that judge whether an element may spawn at a world position, and that
 * record spawns. CanSpawn only checks; Spawned updates bookkeeping kept in unique meta components.
 * Init replaces those components with empty ones, so a stateful condition needs Init before it is
 * used; injection runs Init, and the pre-gameplay reset runs it again. The group key is either the
 * condition asset itself or the spawning element's config, as chosen by relatedGroup. Distances
 * are x+z sums or Manhattan distances on the x/z plane.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    /// <summary>
    /// Passes when the Manhattan distance from the position to the player's tile coordinates,
    /// shifted by boardSize on both axes, is at most maxOffset. Position values are truncated to
    /// int first. Example: player tile (2,3), boardSize 5 and position (8,0,9) give |7-8| + |8-9| =
    /// 2, so a maxOffset of 2 passes.
    /// </summary>
    [CreateAssetMenu(menuName = "Spawn Condition/Centered")]
    public class CenteredSpawnCondition : SpawnCondition
    {
        public int maxOffset;
        
        [Inject] private BoardConfig _boardConfig;
        
        public override bool CanSpawn(ScriptableObject config, Vector3 position) =>
            Mathf.Abs(_contexts.core.playerEntity.tileCoords.x + _boardConfig.boardSize - (int) position.x) +
            Mathf.Abs(_contexts.core.playerEntity.tileCoords.y + _boardConfig.boardSize - (int) position.z) <=
            maxOffset;
    }

    /// <summary>
    /// Passes only if every child passes; it stops at the first failure, and an empty list passes.
    /// Spawned goes to every child, whatever each child's CanSpawn returned.
    /// </summary>
    [CreateAssetMenu(menuName = "Spawn Condition/Composite")]
    public class CompositeSpawnCondition : SpawnCondition
    {
        public List<SpawnCondition> conditions = new List<SpawnCondition>();

        public override bool CanSpawn(ScriptableObject config, Vector3 position)
        {
            foreach (SpawnCondition condition in conditions)
            {
                if (!condition.CanSpawn(config, position))
                {
                    return false;
                }
            }
            return true;
        }

        public override void Spawned(ScriptableObject config, Vector3 position)
        {
            foreach (SpawnCondition condition in conditions)
            {
                condition.Spawned(config, position);
            }
        }
    }

    /// <summary>
    /// Allows at most countLimit spawns for each group key between resets.
    /// </summary>
    [CreateAssetMenu(menuName = "Spawn Condition/Count")]
    public class CountSpawnCondition : SpawnCondition
    {
        public int countLimit;
        [Tooltip("Condition - Objects with same Condition\nObject    - Objects of same Type")]
        public RelatedGroup relatedGroup;
        
        public override void Init() 
            => _contexts.meta.ReplaceCountSpawnCondition(new Dictionary<ScriptableObject, int>());

        public override bool CanSpawn(ScriptableObject config, Vector3 position)
        {
            int spawnedCount = 0;
            // If the store is missing, the count stays 0, so any positive countLimit passes.
            if (_contexts.meta.hasCountSpawnCondition)
            {
                _contexts.meta.countSpawnCondition.values.TryGetValue(relatedGroup == RelatedGroup.Object ? config : this,
                    out spawnedCount);
            }
            return countLimit > spawnedCount;
        }

        /// <summary>
        /// A key not yet in the store starts at 0, so the first spawn stores 1. With a countLimit
        /// of 3, the check after the third spawn fails because 3 &gt; 3 is false.
        /// </summary>
        public override void Spawned(ScriptableObject config, Vector3 position)
        {
            int spawnedCount = 0;
            _contexts.meta.countSpawnCondition.values.TryGetValue(relatedGroup == RelatedGroup.Object
                ? config
                : this, out spawnedCount);
            _contexts.meta.countSpawnCondition.values[relatedGroup == RelatedGroup.Object
                ? config
                : this] = spawnedCount + 1;
        }
    }

    [CreateAssetMenu(menuName = "Spawn Condition/Current Time")]
    public class CurrentTimeSpawnCondition : SpawnCondition
    {
        public int minHour;
        public int maxHour;
        
        private bool _canSpawn;

        /// <summary>
        /// The hour is read only here, so CanSpawn keeps this answer until the next reset. If
        /// minHour &lt; maxHour, the window is [minHour, maxHour). Otherwise it wraps past
        /// midnight: minHour 22 with maxHour 4 allows hours 22–23 and 0–3. Equal values allow every
        /// hour.
        /// </summary>
        public override void Init()
        {
            var now = UnbiasedTime.Instance.Now();
            int hour = now.Hour;
            if (minHour < maxHour)
            {
                _canSpawn = hour >= minHour && hour < maxHour;
            }
            else
            {
                _canSpawn = hour >= minHour || hour < maxHour;
            }
        }
        
        public override bool CanSpawn(ScriptableObject config, Vector3 position) => _canSpawn;
    }
    
    [CreateAssetMenu(menuName = "Spawn Condition/Distance Interval")]
    public class DistanceIntervalSpawnCondition : SpawnCondition
    {
        public int distanceInterval;
        [Tooltip("Condition - Objects with same Condition\nObject    - Objects of same Type")]
        public RelatedGroup relatedGroup;

        public override void Init() 
            => _contexts.meta.ReplaceDistanceIntervalSpawnCondition(new Dictionary<ScriptableObject, int>());

        /// <summary>
        /// Passes when the key has no mark yet, or when the position's x+z is strictly beyond the
        /// stored mark.
        /// </summary>
        public override bool CanSpawn(ScriptableObject config, Vector3 position) =>
            !_contexts.meta.distanceIntervalSpawnCondition.values.TryGetValue(relatedGroup == RelatedGroup.Object
                ? config
                : this, out int lastDistance) || position.x + position.z > lastDistance;

        /// <summary>
        /// Stores x+z plus distanceInterval, truncated to int. A spawn at x+z 10.5 with an interval
        /// of 5 stores 15, so the next spawn in this group needs x+z above 15.
        /// </summary>
        public override void Spawned(ScriptableObject config, Vector3 position) =>
            _contexts.meta.distanceIntervalSpawnCondition.values[relatedGroup == RelatedGroup.Object
                ? config
                : this] = (int) (position.x + position.z + distanceInterval);
    }

    [CreateAssetMenu(menuName = "Spawn Condition/Level")]
    public class LevelSpawnCondition : SpawnCondition
    {
        public int level;

        /// <summary>
        /// Passes at the configured meta level and at every level above it.
        /// </summary>
        public override bool CanSpawn(ScriptableObject config, Vector3 position) =>
            _contexts.meta.level.value >= level;
    }
    
    [CreateAssetMenu(menuName = "Spawn Condition/Min Distance")]
    public class MinDistanceSpawnCondition : SpawnCondition
    {
        public int minDistance;
        
        /// <summary>
        /// Measures distance as x+z, not as a straight-line distance, so (3,0,4) counts as 7.
        /// </summary>
        public override bool CanSpawn(ScriptableObject config, Vector3 position) =>
            position.x + position.z >= minDistance;
    }

    [CreateAssetMenu(menuName = "Spawn Condition/Non Player Tile")]
    public class NonPlayerTileSpawnCondition : SpawnCondition
    {
        [Inject] private TilePositionIndex _tilesPositionIndex;
        
        public override bool CanSpawn(ScriptableObject config, Vector3 position)
        {
            // Maps the world position to its tile, so every position that falls on the player's
            // current tile is rejected.
            var spawnPosition = _tilesPositionIndex.Get(position).tileCoords;
            var playerPosition = _contexts.core.playerEntity.tileCoords;
            return !(spawnPosition.x == playerPosition.x && spawnPosition.y == playerPosition.y);
        }
    }

    [CreateAssetMenu(menuName = "Spawn Condition/Reachable")]
    public class ReachableSpawnCondition : SpawnCondition
    {
        [Inject] private TilePositionIndex _tilesPositionIndex;
        
        public override bool CanSpawn(ScriptableObject config, Vector3 position)
        {
            var west = _tilesPositionIndex.Get(position + Vector3.left);
            var south = _tilesPositionIndex.Get(position + Vector3.back);
            var southWest = _tilesPositionIndex.Get(position + Vector3.left + Vector3.back);
            // The south-west neighbour must be a valid path, and so must at least one of west or
            // south. A missing tile counts as blocked.
            return southWest != null && southWest.isValidPath &&
                   ((west != null && west.isValidPath) || (south != null && south.isValidPath));
        }
    }

    public abstract class SpawnCondition : ScriptableObject
    {
        protected Contexts _contexts;

        public abstract bool CanSpawn(ScriptableObject config, Vector3 position);

        /// <summary>
        /// Zenject calls this on injection. Init runs only after _contexts is set, because
        /// overrides use it to reach the meta components.
        /// </summary>
        [Inject]
        public void Inject(Contexts contexts)
        {
            _contexts = contexts;
            Init();
        }
        
        /// <summary>
        /// Stateful conditions override this to replace their meta store with an empty one.
        /// </summary>
        public virtual void Init()
        {
        }
    
        /// <summary>
        /// Called after an element spawns here. The base does nothing, so stateless conditions need
        /// no override.
        /// </summary>
        public virtual void Spawned(ScriptableObject config, Vector3 position)
        {
        }
    }
    

    [CreateAssetMenu(menuName = "Spawn Condition/Zone Interval")]
    public class ZoneIntervalSpawnCondition : SpawnCondition
    {
        [Inject] private readonly BoardConfig _boardConfig;
        
        public int range;

        [Tooltip("Global    - All Objects with \"Global\"\nCondition - Objects with same Condition\nObject    - Objects of same Type")]
        public RelatedGroupWithGlobal relatedGroup;

        /// <summary>
        /// Replaces both shared stores whatever this asset's relatedGroup is, so Init on any
        /// zone-interval asset also clears the zones recorded by the others.
        /// </summary>
        public override void Init()
        {
            _contexts.meta.ReplaceGlobalZoneIntervalSpawnCondition(new List<NoSpawnZone>());
            _contexts.meta.ReplaceZoneIntervalSpawnCondition(new Dictionary<ScriptableObject, List<Vector3>>());
        }

        public override bool CanSpawn(ScriptableObject config, Vector3 position)
        {
            if (relatedGroup == RelatedGroupWithGlobal.Global)
            {
                return CheckGlobalCondition(position);
            }

            return CheckGroupCondition(relatedGroup == RelatedGroupWithGlobal.Object ? config : this, position);
        }

        /// <summary>
        /// Blocks when the Manhattan distance on x/z to any recorded zone is within the larger of
        /// that zone's range and this asset's range. Example: a zone at (0,0,0) with range 2, this
        /// range 3, and position (2,0,1) give a distance of 3 ≤ 3, so the spawn is blocked.
        /// </summary>
        private bool CheckGlobalCondition(Vector3 position)
        {
            foreach (NoSpawnZone noSpawnZone in _contexts.meta.globalZoneIntervalSpawnCondition.values)
            {
                if (Mathf.Abs(position.x - noSpawnZone.position.x) + Mathf.Abs(position.z - noSpawnZone.position.z) <=
                    Mathf.Max(noSpawnZone.range, range))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only positions recorded under this group key count, each checked against this asset's
        /// range. No entry means nothing has spawned in the group yet.
        /// </summary>
        private bool CheckGroupCondition(ScriptableObject groupKey, Vector3 position)
        {
            if (!_contexts.meta.zoneIntervalSpawnCondition.values.TryGetValue(groupKey, out List<Vector3> lastSpawnPosition))
            {
                return true;
            }
            
            foreach (Vector3 lastNoSpawnPosition in lastSpawnPosition)
            {
                if (Mathf.Abs(position.x - lastNoSpawnPosition.x) + Mathf.Abs(position.z - lastNoSpawnPosition.z) <= range)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reused buffer, so zones are removed after enumeration ends; the list cannot change while
        /// it is being enumerated.
        /// </summary>
        private List<NoSpawnZone> tempNoSpawnZoneList = new List<NoSpawnZone>();
        private List<Vector3> tempVector3List = new List<Vector3>();
        public override void Spawned(ScriptableObject config, Vector3 position)
        {
            if (relatedGroup == RelatedGroupWithGlobal.Global)
            {
                UpdateGlobalCondition(position);
            }
            else
            {
                UpdateCondition(relatedGroup == RelatedGroupWithGlobal.Object ? config : this, position);
            }
        }
        
        /// <summary>
        /// Drops zones whose far edge on x or z lies more than tileDestroyDistance behind the
        /// player, then adds a zone for this spawn with this asset's range.
        /// </summary>
        private void UpdateGlobalCondition(Vector3 position)
        {
            tempNoSpawnZoneList.Clear();

            foreach (NoSpawnZone noSpawnZone in _contexts.meta.globalZoneIntervalSpawnCondition.values)
            {
                if (noSpawnZone.position.x + noSpawnZone.range <
                    _contexts.core.playerEntity.position.value.x - _boardConfig.tileDestroyDistance ||
                    noSpawnZone.position.z + noSpawnZone.range < _contexts.core.playerEntity.position.value.z -
                    _boardConfig.tileDestroyDistance)
                {
                    tempNoSpawnZoneList.Add(noSpawnZone);
                }
            }

            foreach (NoSpawnZone noSpawnZone in tempNoSpawnZoneList)
            {
                _contexts.meta.globalZoneIntervalSpawnCondition.values.Remove(noSpawnZone);
            }

            _contexts.meta.globalZoneIntervalSpawnCondition.values.Add(new NoSpawnZone {position = position, range = range});
        }

        private void UpdateCondition(ScriptableObject groupKey, Vector3 position)
        {
            if (!_contexts.meta.zoneIntervalSpawnCondition.values.TryGetValue(groupKey, out List<Vector3> lastSpawnPositions))
            {
                lastSpawnPositions = new List<Vector3>();
            }

            // Remove ground position which gone a bit far away.
            for (int i = lastSpawnPositions.Count - 1; i >= 0; i--)
            {
                Vector3 lastSpawnPosition = lastSpawnPositions[i];
                // Same pruning rule as for global zones. With the player at x 50,
                // tileDestroyDistance 10 and range 3, a position at x 36 is dropped because 39 <
                // 40.
                if (lastSpawnPosition.x + range < _contexts.core.playerEntity.position.value.x - _boardConfig.tileDestroyDistance ||
                    lastSpawnPosition.z + range < _contexts.core.playerEntity.position.value.z - _boardConfig.tileDestroyDistance)
                {
                    lastSpawnPositions.RemoveAt(i);
                }
            }

            // Add position and replace key.
            lastSpawnPositions.Add(position);
            // Writing back stores a list newly created for a first-time key; for an existing key
            // it is the same list.
            _contexts.meta.zoneIntervalSpawnCondition.values[groupKey] = lastSpawnPositions;
        }
    }
    
}
