using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// Gives each tile that passed the safe-path step a type from its biome, unless a tileset
	/// already gave it one, and moves it to Generated. Each candidate tile is weighed by its
	/// terrain generator (the tile's own, else the default) at this position with the round's
	/// Perlin seed, and the heaviest wins, so low generator frequencies form patches. Forced safe
	/// tiles only take safe types, preferring those allowed on the safe zone.
	/// </summary>
	public class GenerateTileTypeSystem : ReactiveSystem<TilesEntity>
	{
		[Inject] private readonly BiomeService _biomeService;
		[Inject] private readonly LevelsService _levelsService;
		[Inject] private readonly BaseTerrainGenerator _defaultGenerator;

		private readonly Contexts _contexts;

		public GenerateTileTypeSystem(Contexts contexts) : base(contexts.tiles)
		{
			_contexts = contexts;
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
		{
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileGenerationPhase));
		}

		protected override bool Filter(TilesEntity entity)
		{
			return entity.isTile && entity.hasTileGenerationPhase &&
			       entity.tileGenerationPhase.value == TileGenerationPhase.SafePathDone;
		}

		protected override void Execute(List<TilesEntity> entities)
		{
			foreach (var entity in entities)
			{
				if (!entity.hasTileType)
				{
					entity.AddTileType(PickTile(entity));
				}

				entity.ReplaceTileGenerationPhase(TileGenerationPhase.Generated);
			}
		}

		private Tile PickTile(TilesEntity entity)
		{
			var tiles = (entity.hasBiome ? entity.biome.value : _biomeService.Get()).tiles;

			if (entity.isForcedSafe)
			{
				return PickBest(entity, tiles, true, true) ?? PickBest(entity, tiles, true, false);
			}

			return PickBest(entity, tiles, false, false);
		}

		private Tile PickBest(TilesEntity entity, List<Tile> tiles, bool safeOnly, bool safeZoneOnly)
		{
			var level = _levelsService.CurrentLevel;
			var seed = _contexts.meta.hasPerlinSeed ? _contexts.meta.perlinSeed.value : Vector2.zero;
			var position = entity.position.value;

			Tile best = null;
			var bestWeight = float.MinValue;
			for (var i = 0; i < tiles.Count; i++)
			{
				var tile = tiles[i];
				if (tile == null || safeOnly && !tile.IsSafe() || safeZoneOnly && !tile.canBeSpawnedOnSafeZone ||
				    tile.weightConfig != null && !tile.CanBeSpawned(level))
				{
					continue;
				}

				var generator = tile.terrainGenerator != null ? tile.terrainGenerator : _defaultGenerator;
				var weight = generator.GetWeight(seed, position, tile, i, level);

				if (weight > bestWeight)
				{
					best = tile;
					bestWeight = weight;
				}
			}

			return best;
		}
	}
}
