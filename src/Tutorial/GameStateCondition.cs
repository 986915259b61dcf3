/*
 * Tutorial condition asset that holds when the game state service's current state equals the
 * configured GameStateRequired.
 */
using Zalvevex.Conditions;
using UnityEngine;
using Zenject;

namespace Zalvevex.Tutorial
{
    [CreateAssetMenu(menuName = "Tutorial/Game State Condition")]
    public class GameStateCondition : Condition
    {
        public GameState GameStateRequired;
        

        [Inject]
        private readonly GameStateService _gamestateService;


        public override bool IsFulfilled()
        {
            // The condition stays unfulfilled until the service has been injected into this asset.
            if (_gamestateService == null)
            {
                return false;
            }
            
            return _gamestateService.CurrentState == GameStateRequired;
        }
    }
}
