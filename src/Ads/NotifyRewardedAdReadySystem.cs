/*
 * Tells every registered rewarded-ad listener whether a rewarded ad is ready, each time a rewarded
 * AdReady entity appears or is flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Ads
{
    public class NotifyRewardedAdReadySystem : ReactiveSystem<MetaEntity>
    {
        IGroup<MetaEntity> _entityGroup;

        [Inject] public IAdService _adService;

        public NotifyRewardedAdReadySystem(Contexts contexts) : base(contexts.meta)
        {
            _entityGroup = contexts.meta.GetGroup(MetaMatcher.RewardedAdReadyListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Both groups react to Added: the first fires when an AdReady component appears, the
            // second when an AdReady entity also gains Destroy, as AdFlowController.AdStarted
            // causes, so listeners also hear when readiness is retired.
            return new Collector<MetaEntity>(
                new[]
                {
                    context.GetGroup(MetaMatcher.AdReady),
                    context.GetGroup(MetaMatcher.AllOf(MetaMatcher.AdReady, MetaMatcher.Destroy))
                },
                new[] { GroupEvent.Added, GroupEvent.Added });
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Only rewarded AdReady entities pass; if none pass, Execute does not run.
            return entity.hasAdReady && entity.adReady.adType == AdProvider.AdType.Rewarded;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The collected entities are ignored; each listener receives the provider's current
            // readiness, queried at this moment.
            foreach (var entity in _entityGroup)
            {
                entity.rewardedAdReadyListener.listener
                    .OnRewardedAdReady(_adService.IsAdReady(AdProvider.AdType.Rewarded));
            }
        }
    }
}
