using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using Zalvevex.Effect.Pickup;
using Zalvevex.Traps;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// When a tile starts falling or is destroyed, the enemy, pickup and trap standing on it go
	/// with it if they are flagged CleanedOnTileDestroyed. A tile that a newer one has replaced at
	/// the same cell leaves that cell's objects alone. A fall is used rather than the end of the
	/// fall because the tile is destroyed in the frame its drop ends, after this system has run.
	/// </summary>
	public class CleanObjectsOnDestroyedTileSystem : ReactiveSystem<TilesEntity>
	{
		[Inject] private readonly TilePositionIndex _tileIndex;

		private List<PositionIndex<CoreEntity>> _indexes;

		public CleanObjectsOnDestroyedTileSystem(Contexts contexts) : base(contexts.tiles)
		{
		}

		[Inject]
		protected void Init(EnemyPositionIndex enemyIndex, PickupPositionIndex pickupIndex, TrapPositionIndex trapIndex)
		{
			_indexes = new List<PositionIndex<CoreEntity>> { enemyIndex, pickupIndex, trapIndex };
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
		{
			return context.CreateCollector(TilesMatcher.Falling.Added(), TilesMatcher.Destroy.Added());
		}

		protected override bool Filter(TilesEntity entity)
		{
			return entity.isTile && (entity.isFalling || entity.flagDestroy) && entity.hasTileCoords;
		}

		protected override void Execute(List<TilesEntity> entities)
		{
			foreach (var tile in entities)
			{
				var current = _tileIndex.Get(tile.tileCoords);
				if (current != null && current != tile)
				{
					continue;
				}

				foreach (var index in _indexes)
				{
					var entity = index.Get(tile.tileCoords);
					if (entity != null && entity.isCleanedOnTileDestroyed && !entity.flagDestroy)
					{
						entity.flagDestroy = true;
					}
				}
			}
		}
	}
}
