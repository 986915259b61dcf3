/*
 * Read-only access to the current level number, its computed config from the meta context, and the
 * LevelsConfig asset.
 */
using Zenject;

namespace Zalvevex {
	public class LevelsService {
		[Inject]
		private Contexts _contexts;

		[Inject]
		private LevelsConfig _levelsConfig;

		public int CurrentLevel => _contexts.meta.level.value;

		public CurrentLevelConfig CurrentConfig => _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel;

		public LevelsConfig GlobalConfig => _levelsConfig;
	}
}
