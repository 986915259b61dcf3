/*
 * Seeds the unique game state as None to None at initialization and moves it to PreGameplay when
 * BootStrapper signals boot done. A storage reload unsubscribes that handler.
 */
using Entitas;
using Zenject;
using Zalvevex.Common;

namespace Zalvevex {
    public class InitGameStateSystem : IInitializeSystem, IStorageReloadListener {
        private Contexts            _contexts;

        [Inject]
        private GameStateService    _gameStateService;
        [Inject]
        private IStorageService     _storage;

        public InitGameStateSystem(Contexts contexts) {
            _contexts = contexts;
            _contexts.meta
                     .CreateEntity()
                     .AddStoregeReloadListener(this);
        }

        public void Initialize()
        {
            // SetGameState adds the unique component, so this must run before anything reads
            // gameState.
            _contexts.meta.SetGameState(GameState.None, GameState.None);
            BootStrapper.BootDone += OnBootDone;
        }

        private void OnBootDone() {
            _gameStateService.SetState(GameState.PreGameplay);
        }

        public void StorageReloaded() {
            BootStrapper.BootDone -= OnBootDone;
        }
    }
}
