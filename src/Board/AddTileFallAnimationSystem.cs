/*
 * Reacts to tiles gaining Falling by starting two tweens on each one. A drop tween moves the tile
 * from its current height to fallY, and a scale tween shrinks it. Both share one random start
 * delay, so they start together.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Tween;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// A falling tile drops to fallY and shrinks to nothing after a random delay, and is destroyed
	/// when its drop ends.
	/// </summary>
	public class AddTileFallAnimationSystem : ReactiveSystem<TilesEntity>
	{
		[Inject] private readonly TileAnimationParams _tileAnimationParams;
		[Inject] private readonly TweenService _tweenService;

		public AddTileFallAnimationSystem(Contexts contexts) : base(contexts.tiles)
		{
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
		{
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.Falling).Added());
		}

		protected override bool Filter(TilesEntity entity)
		{
			// hasPosition is required because the drop starts from the tile's current y.
			return entity.isTile && entity.isFalling && !entity.flagDestroy && entity.hasPosition;
		}

		protected override void Execute(List<TilesEntity> entities)
		{
			foreach (var entity in entities)
			{
				// Each tile draws its own delay, so a falling row breaks up rather than dropping
				// as one slab.
				var delay = Random.Range(_tileAnimationParams.minFallStartDelay, _tileAnimationParams.maxFallStartDelay);

				var drop = _tweenService.AddVerticalPositionTween(entity.position.value.y, _tileAnimationParams.fallY,
					_tileAnimationParams.fallDuration, _tileAnimationParams.fallEase, entity, delay);
				drop.isFallingTileTween = true;
				drop.flagDestroyTarget = true;

				// Same duration and delay as the drop, so the tile reaches zero scale as it is
				// destroyed.
				_tweenService.AddScaleTween(_tileAnimationParams.fallDuration, _tileAnimationParams.fallScaleEase,
					entity, delay);
			}
		}
	}
}
