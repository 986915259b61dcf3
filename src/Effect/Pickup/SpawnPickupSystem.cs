/*
 * Places pickups on newly generated tiles. Tiles that have a biome and a generation phase and are
 * not deadly, forced-safe or marked no-spawn are collected. Each tile that passes Filter gets one
 * random draw from its biome's pickup list, and the board service spawns the chosen pickup only if
 * its CanSpawn check allows it for that position and the current level.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zenject;
namespace Zalvevex.Effect.Pickup
{
    public class SpawnPickupSystem : ReactiveSystem<TilesEntity>
    {
        private readonly Contexts _contexts;

        [Inject]
        private readonly BoardService _tileService;

        [Inject]
        private readonly PickupPositionIndex _positionIndex;
    
        [Inject]
        private readonly LevelsService _levelService;

        public SpawnPickupSystem(Contexts contexts)
        : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.Biome, TilesMatcher.TileGenerationPhase).NoneOf(TilesMatcher.Deadly, TilesMatcher.ForcedSafe, TilesMatcher.DontSpawn));
        }

        protected override bool Filter(TilesEntity entity)
        {
            // Only tiles on a valid path whose phase is Validated go on. Tiles collected in an
            // earlier phase are skipped here.
            return entity.isTile
            && entity.hasBiome
            && !entity.isDeadly
            && !entity.flagDontSpawn
            && entity.isValidPath
            && entity.hasTileGenerationPhase
            && entity.tileGenerationPhase.value == TileGenerationPhase.Validated;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var entity in entities)
            {
                TrySpawnOnTile(entity, _levelService.CurrentLevel);
            }
        }

        private void TrySpawnOnTile(TilesEntity tileEntity, int currentLevel)
        {
            var biome = tileEntity.biome.value;
                
            if (biome.pickups.Count == 0)
                return;

            // The int overload excludes the upper bound, so with three pickups the index is 0, 1
            // or 2, each equally likely.
            var possiblePickup = biome.pickups[UnityEngine.Random.Range(0, biome.pickups.Count)];

            // A null entry or a refused CanSpawn leaves the tile empty, because there is no second
            // draw.
            if (possiblePickup == null || !possiblePickup.CanSpawn(tileEntity.position.value, currentLevel, false))
                return;
            
            _tileService.SpawnPickupOnTile(tileEntity, possiblePickup);
        }
    }
}
