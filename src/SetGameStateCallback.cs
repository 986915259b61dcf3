/*
 * Asset callback that, when invoked, sets the game state chosen in the inspector through the
 * injected GameStateService. Injection must happen before Invoke.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Callbacks/Game State")]
    public class SetGameStateCallback : Callback
    {
        public GameState gameState;
        GameStateService _gameStateService;

        [Inject]
        void Init(GameStateService gameStateService) {
            _gameStateService = gameStateService;
        }

        public override void Invoke() {
            _gameStateService.SetState(gameState);
        }
    }
}
