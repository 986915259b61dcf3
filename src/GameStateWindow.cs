/*
 * Opens its Window while the game state equals openOnState and closes it otherwise. It hears state
 * changes through a meta listener entity that it creates when injected and destroys along with the
 * object.
 */
using UnityEngine;
using Zalvevex.Common.GUI;
using Zenject;

namespace Zalvevex {
    [RequireComponent(typeof(Window))]
    public class GameStateWindow : MonoBehaviour, IGameStateListener {
        public GameState openOnState;

        private Window      _window;
        private Contexts    _contexts;
        private MetaEntity  _listenerEntity;

        private void Awake() {
            _window = GetComponent<Window>();
        }

        [Inject]
        protected void Init(Contexts contexts) {
            _listenerEntity = contexts.meta.CreateEntity();
            _listenerEntity.AddGameStateListener(this);
            _contexts = contexts;
        }

        private void OnDestroy() {
            if (_listenerEntity != null && _listenerEntity.isEnabled) {
                _listenerEntity.Destroy();
            }
            _listenerEntity = null;
        }

        /// <summary>
        /// Listeners only hear later changes, so Start brings the window in line with whatever
        /// state is current when the object appears.
        /// </summary>
        private void Start()
        {
            if(_contexts.meta.gameState.current == openOnState && !_window.IsActive) {
                _window.Open();
            }

            if(_contexts.meta.gameState.current != openOnState && _window.IsActive) {
                _window.Close();
            }
        }

        public void StateChanged(GameState prev, GameState current) {
            // Open is called on every matching change, even if the window is already active.
            if (current == openOnState) {
                _window.Open();
            }
            else if (_window.IsActive) {
                _window.Close();
            }
        }
    }
}
