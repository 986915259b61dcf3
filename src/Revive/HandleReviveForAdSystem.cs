/*
 * Handles a request to revive by watching a rewarded ad. If an ad is ready it shows one and waits
 * for the callback; success clears the request, marks the ad revive as used, confirms the revive
 * and counts it, while no ready ad or a failed ad clears the request and rejects. While the
 * request flag stays set, CountdownReviveModalSystem pauses the modal timer.
 */
namespace Zalvevex.Revive
{
    using System.Collections.Generic;
    using Entitas;
    using Zalvevex.Common;
    using Zenject;

    public class HandleReviveForAdSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        private readonly IAdService _adService;

        private readonly Contexts _contexts;

        public HandleReviveForAdSystem(Contexts contexts) : base(contexts.meta)
        {
            this._contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveForAdRequest.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.isReviveForAdRequest;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            if (this._adService.IsAdReady(AdProvider.AdType.Rewarded))
            {
                this.Confirm();
            }
            else
            {
                this.Reject();
            }
        }

        protected void Confirm()
        {
            // The callback runs later, outside this Execute, and the request flag stays set until
            // it arrives.
            this._adService.ShowRewardedAd("Revive", this.AdCallback);
        }

        private void AdCallback(bool isSuccess)
        {
            if (isSuccess)
            {
                this._contexts.meta.isReviveForAdRequest = false;
                this._contexts.meta.ReplaceUsedAdRevive(true);
                this._contexts.meta.ReplaceReviveState(ReviveState.Confirmed);
                // revivesForAdCount counts ad revives only; revivesCount, used by the round limit,
                // is raised by ConfirmReviveSystem when the state becomes Confirmed.
                this.IncrementCount();
            }
            else
            {
                this.Reject();
            }
        }

        private void Reject()
        {
            this._contexts.meta.isReviveForAdRequest = false;
            this._contexts.meta.ReplaceReviveState(ReviveState.Rejected);
        }

        private void IncrementCount()
        {
            var value = this._contexts.meta.revivesForAdCount.value;
            this._contexts.meta.ReplaceRevivesForAdCount(value + 1);
        }
    }
}
