/*
 * Per-level values filled by LevelsConfig.CalculateLevelConfig and stored in the meta
 * CurrentLevelConfig component.
 */
namespace Zalvevex {
	public class CurrentLevelConfig {
		public float SpawnChanceAny;
		public float SpawnChanceNonDefeatable;
		
		public float RequiredDistance;
		public int EndingLineLength;
		
		public float FallTilesSpeed;

		public ColorSchema CurrentColors;
	}
}
