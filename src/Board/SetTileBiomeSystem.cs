/*
 * Gives every tile entering the Tile group the current biome, which BiomeService resolves from the
 * meta context.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	public class SetTileBiomeSystem : ReactiveSystem<TilesEntity>
	{
		[Inject] private readonly BiomeService _biomeService;

		private readonly Contexts _contexts;

		public SetTileBiomeSystem(Contexts contexts) : base(contexts.tiles)
		{
			_contexts = contexts;
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
		{
			return context.CreateCollector(TilesMatcher.Tile);
		}

		protected override bool Filter(TilesEntity entity)
		{
			return entity.isTile;
		}

		protected override void Execute(List<TilesEntity> entities)
		{
			foreach (var tileEntity in entities)
			{
				// Replace is used so that a tile already carrying a biome is overwritten. The
				// first call may also set the meta biome to its default.
				tileEntity.ReplaceBiome(_biomeService.Get());
			}
		}
	}
}
