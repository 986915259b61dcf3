/*
 * Wraps the unique meta GameState component. Setting a state shifts the current one into previous,
 * and the getters fall back to None before any state exists. Listeners are registered as meta
 * entities and looked up through the listener's primary index.
 */
using Zalvevex.Common;

namespace Zalvevex {
    public class GameStateService {
        private Contexts            _contexts;
        private IStorageService     _storage;

        protected GameStateService(Contexts contexts, IStorageService storage) {
            _contexts   = contexts;
            _storage    = storage;
        }

        public void SetState(GameState newState) {
            MetaContext context = _contexts.meta;
            // Before any state exists the old state is None, so a first SetState(PreGameplay)
            // gives None to PreGameplay. Calling with the current state still replaces the
            // component and notifies listeners.
            GameState oldState  = context.hasGameState ? context.gameState.current : GameState.None;

            context.ReplaceGameState(oldState, newState);
        }

        public GameState CurrentState {
            get {
                MetaContext context = _contexts.meta;
                return (context.hasGameState) ? context.gameState.current : GameState.None;
            }
        }

        public GameState PreviousState {
            get {
                MetaContext context = _contexts.meta;
                return (context.hasGameState) ? context.gameState.previous : GameState.None;
            }
        }

        public void AddGameStateListener(IGameStateListener listener) {
            _contexts.meta.CreateEntity()
                      .AddGameStateListener(listener);
        }

        public void RemoveGameStateListener(IGameStateListener listener) {
            var entity = _contexts.meta.GetEntityWithGameStateListener(listener);

            // Removing a listener that was never registered does nothing.
            if (entity != null) {
                entity.Destroy();
            }
        }

        public void SetStartState(GameState newStartState) {
            _storage.SetInt("tbs.startingGameState", (int)newStartState);
        }
    }
}
