/*
 * Spawns enemies on tiles as they finish generation. An eligible tile reaching the Validated phase
 * gets one spawn roll: it must be walkable, not deadly, not forced safe, not marked DontSpawn, and
 * in a biome that lists enemies. On success an enemy asset is picked by weighted chance, from the
 * tileset's custom enemies if there are any, otherwise from the biome's. A new core entity gets
 * the default damage type and a colour alignment, the asset's Create fills it in, and the tile is
 * marked DontSpawn.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using UnityEngine;
using Zenject;

namespace Zalvevex.Combat
{
    public class SpawnEnemySystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly BoardService _tileService;
        [Inject] private readonly BiomeService _biomeService;
        [Inject] public DamageType defaultDamageType;

        private readonly Contexts _contexts;
        
        public SpawnEnemySystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context) {
            // Replacing the generation phase fires the collector again, and Filter lets the tile
            // through only at Validated.
            return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.Biome, TilesMatcher.TileGenerationPhase, TilesMatcher.Walkable)
            .NoneOf(TilesMatcher.Deadly, TilesMatcher.ForcedSafe, TilesMatcher.DontSpawn)
            );
        }

        protected override bool Filter(TilesEntity entity) {
            return entity.isTile && entity.hasBiome && entity.biome.value.enemies.Count > 0 && entity.isWalkable && 
                   !entity.isDeadly && !entity.isForcedSafe && !entity.flagDontSpawn
                   && entity.hasTileGenerationPhase && entity.tileGenerationPhase.value == TileGenerationPhase.Validated;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var e in entities)
            {
                TrySpawnOnTile(e, _contexts.core.playerEntity.colorAlignment.value);
            }
        }

        private void TrySpawnOnTile(TilesEntity tileEntity, int playerAlignment)
        {
            CurrentLevelConfig levelConfig = _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel;
            Biome currentBiome = tileEntity.biome.value;
            
            // Random.value lies in [0,1], so a SpawnChanceAny of 0.3 spawns on about 30% of rolls.
            // A failed roll leaves DontSpawn unset.
            if (Random.value > levelConfig.SpawnChanceAny)
            {
                return;
            }
            Enemy enemyConfig = PickEnemyConfig(
                PickingFromTileset(tileEntity)
                    ? tileEntity.tilesetChild.parent.tilesetInstance.tileset.customEnemies
                    : currentBiome.enemies,
                _contexts.meta.level.value);

            if (enemyConfig == null)
            {
                return;
            }

            CoreEntity enemyEntity = _contexts.core.CreateEntity();
            // Defeatable enemies share the player's alignment; the rest get Abs(p - 1), which maps
            // 0 to 1 and 1 to 0.
            bool defeatable = Random.value > levelConfig.SpawnChanceNonDefeatable;
            int alignmentToSet = defeatable ? playerAlignment : Mathf.Abs(playerAlignment - 1);
            enemyEntity.AddDamageType(defaultDamageType);
            enemyEntity.AddColorAlignment(alignmentToSet);
            enemyConfig.Create(enemyEntity, tileEntity.position.value);
                    
            tileEntity.flagDontSpawn = true;
        }

        private static bool PickingFromTileset(TilesEntity tileEntity) =>
            tileEntity.hasTilesetChild &&
            tileEntity.tilesetChild.parent.tilesetInstance.tileset.customEnemies != null &&
            tileEntity.tilesetChild.parent.tilesetInstance.tileset.customEnemies.Count > 0;

        /// <summary>
        /// Roulette pick. Weights 1 and 3 total 4, and Random.value 0.5 gives a threshold of 2. The
        /// running sum of 1 stays below it and 4 reaches it, so the second enemy is chosen.
        /// </summary>
        private Enemy PickEnemyConfig(List<Enemy> enemies, int currentLevel)
        {
            float allWeight = 0;

            foreach (var v in enemies)
            {
                allWeight += v.GetBalancedSpawnChance(currentLevel);
            }

            allWeight = Random.value * allWeight;
            float curWeight = 0;
                
            foreach (var v in enemies)
            {                    
                curWeight += v.GetBalancedSpawnChance(currentLevel);

                if (curWeight >= allWeight)
                {
                    return v;
                }
            }
            // Fallback for when the running sum never reaches the threshold, for example through
            // float rounding. Both list sources are non-empty by the checks above.
            return enemies[0];
        }
    }
}
