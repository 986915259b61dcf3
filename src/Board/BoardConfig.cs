/*
 * Designer-set board sizes, tile spacing and safe-tile counts. boardSize and tileDestroyDistance
 * also size the position caches that PositionIndex builds.
 */
using UnityEngine;

namespace Zalvevex.Board
{
	[CreateAssetMenu(menuName = "Config/Board Config")]
	public class BoardConfig : ScriptableObject
	{
		public int boardSize;
		public int safeZoneSize;
		public int minSafeTileCount;


		public float tileSize;
		public float tileInputBoundaryOffset;

		public float killingDepth;
		public int tileDestroyDistance;

		public int safeZoneSizeAfterRevive;
		public int minSafeTileCountAfterRevive;

		public int minTileRowIndex;
		public int endingRowsCount;

		public GameObject rayOfLight;
	}
}
