/*
 * Requests a banner each time a banner AdReady entity appears or is flagged for destruction,
 * unless a RemoveAds component exists.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Ads
{
    public class ShowStartupBannerSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] public IAdService _adService;
        private readonly Contexts _contexts;

        public ShowStartupBannerSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Both groups react to Added: the first when an AdReady component appears, the second
            // when an AdReady entity also gains Destroy, so the request repeats when that
            // readiness is retired.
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
            // Only banner AdReady entities pass, so readiness of other ad types triggers nothing.
            return entity.hasAdReady && entity.adReady.adType == AdProvider.AdType.Banner;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The removed-ads check runs at Execute time; the collected entities themselves are
            // not used.
            if (!_contexts.meta.hasRemoveAds)
                _adService.ShowBanner(null);
        }
    }
}
