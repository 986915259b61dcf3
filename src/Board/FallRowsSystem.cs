using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// During Gameplay a row falls each time CurrentLevelConfig.FallTilesSpeed seconds pass (the
	/// tiles' living time, shorter at higher levels). The falling rows never lag more than
	/// boardSize rows behind the player, so a player who stops is caught up with.
	/// </summary>
	public class FallRowsSystem : IExecuteSystem
	{
		[Inject] private readonly BoardService _boardService;
		[Inject] private readonly BoardConfig _boardConfig;
		[Inject] private readonly LevelsService _levelsService;

		private readonly Contexts _contexts;
		private readonly IGroup<TilesEntity> _tiles;

		public FallRowsSystem(Contexts contexts)
		{
			_contexts = contexts;
			_tiles = contexts.tiles.GetGroup(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileCoords));
		}

		public void Execute()
		{
			if (_contexts.meta.gameState.current != GameState.Gameplay || !_contexts.tiles.hasLastFallingRow)
			{
				return;
			}

			var lastRow = _contexts.tiles.lastFallingRow.number;
			var row = Mathf.Max(lastRow, BoardRows.PlayerRow(_contexts, _boardService) - _boardConfig.boardSize);
			var time = (_contexts.tiles.hasTimeSinceLastFallenRow ? _contexts.tiles.timeSinceLastFallenRow.value : 0) +
			           Time.deltaTime;
			var interval = _levelsService.CurrentConfig.FallTilesSpeed;

			while (interval > 0 && time >= interval)
			{
				time -= interval;
				row++;
			}

			_contexts.tiles.ReplaceTimeSinceLastFallenRow(time);
			if (row == lastRow)
			{
				return;
			}

			_contexts.tiles.ReplaceLastFallingRow(row);
			foreach (var tile in _tiles.GetEntities())
			{
				if (!tile.isFalling && !tile.flagDestroy && tile.tileCoords.x + tile.tileCoords.y <= row)
				{
					tile.isFalling = true;
				}
			}
		}
	}
}
