/*
 * On entering PreGameplay, requests a "GameOver" interstitial when the previous state was
 * StageCompleted or GameOver, unless ads have been removed.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Ads
{
    public class ShowGameOverInterstitialSystem : EnterGameStateSystem
    {
        [Inject] public IAdService _adService;

        public ShowGameOverInterstitialSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            if (_contexts.meta.hasRemoveAds)
            {
                return;
            }
            // Entering PreGameplay from any other state requests nothing.
            if (previous == GameState.StageCompleted || previous == GameState.GameOver)
            {
                _adService.ShowInterstitial("GameOver", null);
            }
        }
    }
}
