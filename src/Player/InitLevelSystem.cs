/*
 * At startup, loads the saved level from storage, defaulting to 1, and sets the unique Level
 * component. SetNewLevelConfigSystem reacts to that and builds the level config.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Player {
	public class InitLevelSystem : IInitializeSystem {
		private readonly Contexts _contexts;

		[Inject]
		private readonly IStorageService _storageService;

		public InitLevelSystem(Contexts contexts) {
			_contexts = contexts;
		}

		public void Initialize() {
			InitializeLevel();
		}

		private void InitializeLevel() {
			_contexts.meta.ReplaceLevel(_storageService.GetInt("tbs.meta.level", 1));
		}
	}
}
