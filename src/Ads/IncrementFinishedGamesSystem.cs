/*
 * When the meta game state leaves Gameplay, this reports the finished round to the injected ad
 * flow controller, passing the round entity's distance cast to an int.
 */
using Zenject;

namespace Zalvevex.Ads {
    public class IncrementFinishedGamesSystem : ExitGameStateSystem {
        [Inject]
        private readonly IAdFlowController _adFlowController;

        public IncrementFinishedGamesSystem(Contexts contexts) : base(contexts, GameState.Gameplay) { }

        protected override void OnExit(GameState current) {
            _adFlowController.NotifyRoundFinished((int)_contexts.meta.roundEntity.distance.value);
        }
    }
}
