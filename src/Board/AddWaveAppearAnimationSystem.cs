using System.Collections.Generic;
using Entitas;
using Zalvevex.Tween;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// The wave-pattern tiles AddAppearAnimationSystem leaves out rise as one wave from the
	/// start: each diagonal row starts a little later, the far corner one appear duration after
	/// the first row.
	/// </summary>
	public class AddWaveAppearAnimationSystem : ReactiveSystem<TilesEntity>
	{
		[Inject] private readonly TileAnimationParams _tileAnimationParams;
		[Inject] private readonly BoardConfig _boardConfig;
		[Inject] private readonly TweenService _tweenService;

		public AddWaveAppearAnimationSystem(Contexts contexts) : base(contexts.tiles)
		{
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
		{
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileType,
				TilesMatcher.WaveApperancePattern));
		}

		protected override bool Filter(TilesEntity entity)
		{
			return entity.isTile && entity.hasTileType && entity.isWaveApperancePattern && entity.hasHeight;
		}

		protected override void Execute(List<TilesEntity> entities)
		{
			var rows = Mathf.Max(1, 2 * _boardConfig.boardSize);
			foreach (var entity in entities)
			{
				var row = entity.tileCoords.x + entity.tileCoords.y + 2 * _boardConfig.tileDestroyDistance;
				var delay = Mathf.Max(0, row) * _tileAnimationParams.appearDuration / rows;
				_tweenService.AddVerticalPositionTween(_tileAnimationParams.appearY, entity.height.value,
					_tileAnimationParams.appearDuration, _tileAnimationParams.appearEase, entity, delay);
			}
		}
	}
}
