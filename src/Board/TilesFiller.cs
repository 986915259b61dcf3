using Entitas;

namespace Zalvevex.Board
{
	/// <summary>
	/// Keeps the board built around the player: every cell from tileDestroyDistance behind it to
	/// boardSize ahead gets a tile, except rows that have already fallen, rows past the start of
	/// the ending line and cells under minTileRowIndex. Tiles left further behind fall.
	/// </summary>
	public class TilesFiller
	{
		private readonly Contexts _contexts;
		private readonly BoardService _boardService;
		private readonly TilePositionIndex _tileIndex;
		private readonly BoardConfig _boardConfig;
		private readonly LevelsService _levelsService;
		private readonly IGroup<TilesEntity> _tiles;

		public TilesFiller(Contexts contexts, BoardService boardService, TilePositionIndex tileIndex,
			BoardConfig boardConfig, LevelsService levelsService)
		{
			_contexts = contexts;
			_boardService = boardService;
			_tileIndex = tileIndex;
			_boardConfig = boardConfig;
			_levelsService = levelsService;
			_tiles = contexts.tiles.GetGroup(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileCoords));
		}

		public void FillAroundPlayer()
		{
			var player = _boardService.GetTileCoords(_contexts.core.playerEntity.position.value);
			var behind = _boardConfig.tileDestroyDistance;
			var lastRow = BoardRows.EndingLineStart(_contexts, _levelsService);
			var fallenRow = _contexts.tiles.hasLastFallingRow ? _contexts.tiles.lastFallingRow.number : int.MinValue;
			var minIndex = _boardConfig.minTileRowIndex;

			for (var x = player.x - behind; x < player.x + _boardConfig.boardSize; x++)
			{
				for (var y = player.y - behind; y < player.y + _boardConfig.boardSize; y++)
				{
					if (x + y > lastRow || x + y <= fallenRow || x < minIndex || y < minIndex)
					{
						continue;
					}

					var tile = _tileIndex.Get(x, y);
					if (tile != null && !tile.flagDestroy && !tile.isFalling)
					{
						continue;
					}

					_boardService.CreateEmptyTile(x, y);
				}
			}

			foreach (var tile in _tiles.GetEntities())
			{
				if (!tile.isFalling && !tile.flagDestroy &&
				    (tile.tileCoords.x < player.x - behind || tile.tileCoords.y < player.y - behind))
				{
					tile.isFalling = true;
				}
			}
		}
	}
}
