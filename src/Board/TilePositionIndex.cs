/*
 * Position index over tiles that have both the Tile flag and tile coordinates.
 */
namespace Zalvevex.Board
{
	public class TilePositionIndex : PositionIndex<TilesEntity>
	{
		public TilePositionIndex(BoardConfig boardConfig, Contexts contexts) :
			base(boardConfig, contexts.tiles.GetGroup(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileCoords)))
		{
		}
	}
}
