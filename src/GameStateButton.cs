/*
 * Turns a Unity Button click into a game state change, and ignores clicks while any core entity
 * carries InputBlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex {
    [RequireComponent(typeof(Button))]
    public class GameStateButton : MonoBehaviour {
        public GameState destinationState;

        [Inject]
        private readonly GameStateService   _gameStateService;
        [Inject]
        private readonly Contexts           _contexts;

        private void Awake()
        {
            Button button = GetComponent<Button>();
            button.onClick.AddListener(Click);
        }

        public void Click()
        {
            if(IsInputBlocked()) {
                return;
            }

            // Re-selecting the current state is skipped, because a replace would still notify
            // every listener, with previous equal to current.
            if(_contexts.meta.gameState.current != destinationState) {
                _gameStateService.SetState(destinationState);
            }
        }

        private bool IsInputBlocked() {
            return _contexts.core.GetGroup(CoreMatcher.InputBlocked).count > 0;
        }
    }
}
