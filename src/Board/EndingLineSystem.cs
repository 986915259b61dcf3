using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// Once the round distance reaches the row where the ending line starts, the line is laid on
	/// from the player's tile (the board was never built past that row) and a ray of light marks
	/// its last tile, the end of the level.
	/// </summary>
	public class EndingLineSystem : ReactiveSystem<MetaEntity>
	{
		[Inject] private readonly BoardService _boardService;
		[Inject] private readonly LevelsService _levelsService;
		[Inject] private readonly BoardConfig _boardConfig;

		private readonly Contexts _contexts;
		private readonly IGroup<TilesEntity> _endTiles;
		private readonly IGroup<TilesEntity> _rays;

		public EndingLineSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
			_endTiles = contexts.tiles.GetGroup(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.EndOfLevel));
			_rays = contexts.tiles.GetGroup(TilesMatcher.RayOfLight);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.Distance);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasDistance;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			if (_contexts.meta.gameState.current != GameState.Gameplay || _contexts.tiles.hasEndingLinePhase)
			{
				return;
			}

			if (entities.SingleEntity().distance.value < BoardRows.EndingLineStart(_contexts, _levelsService))
			{
				return;
			}

			var coords = _boardService.GetTileCoords(_contexts.core.playerEntity.position.value);
			var start = new Vector3(coords.x, 0, coords.y);
			_contexts.tiles.SetEndingLinePhase(start);
			_boardService.GenerateEndingLine(start);
			AddRaysOfLight();
		}

		private void AddRaysOfLight()
		{
			foreach (var endTile in _endTiles.GetEntities())
			{
				if (endTile.flagDestroy || endTile.isFalling || HasRay(endTile))
				{
					continue;
				}

				var ray = _contexts.tiles.CreateEntity();
				ray.AddRayOfLight(endTile);
				var position = endTile.position.value;
				ray.AddPosition(new Vector3(position.x, 0, position.z));
				ray.AddPrefab(_boardConfig.rayOfLight);
			}
		}

		private bool HasRay(TilesEntity tile)
		{
			foreach (var ray in _rays)
			{
				if (ray.rayOfLight.parent == tile)
				{
					return true;
				}
			}

			return false;
		}
	}
}
