/*
 * On entering the Revive game state, stores the price of the next gold revive, schedules the
 * revive state to become ModalDisplayed after the configured display delay and initializes the
 * modal view.
 */
namespace Zalvevex.Revive
{
    using Zenject;

    public class ShowReviveModalSystem : EnterGameStateSystem
    {
        [Inject]
        private readonly ReviveConfig _reviveConfig;

        [Inject]
        private readonly ReviveService _reviveService;

        public ShowReviveModalSystem(Contexts contexts) : base(contexts, GameState.Revive)
        {
            this._contexts = contexts;
        }

        protected override void OnEnter(GameState previous)
        {
            // With one gold revive already bought, revive number 1 is priced, which is the base
            // price times the multiplier.
            var revivePrice = this._reviveService.GetRevivePrice(this._contexts.meta.revivesForCurrencyCount.value);
            this._contexts.meta.ReplaceRevivePrice(revivePrice);

            var entity = this._contexts.core.CreateEntity();
            entity.AddDelayedReviveStateChange(ReviveState.ModalDisplayed);
            entity.AddTimer(this._reviveConfig.reviveDisplayDelay);

            this.RefreshView();
        }

        private void RefreshView()
        {
            var view = this._contexts.ui.reviveModalView.view;
            var showFree = this._contexts.meta.hasFreeRevive.value && !this._contexts.meta.usedFreeRevive.value;
            var showAd = !this._contexts.meta.usedAdRevive.value;

            // Offers the ad option only when no free revive is shown, no gold revive was bought
            // this round and no ad revive was used.
            view.SetReviveForAdPossible(!showFree && this._contexts.meta.revivesForCurrencyCount.value == 0 && showAd);
            this._contexts.ui.reviveModalView.view.Init();
        }
    }
}
