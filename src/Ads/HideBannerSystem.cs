/*
 * Hides the banner when a RemoveAds component is added to a meta entity. Filter drops entities
 * that lost the component before Execute runs, and Execute calls HideBanner once for the whole
 * batch, however many entities were collected.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Ads
{
    public class HideBannerSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] public IAdService _adService;
        private readonly Contexts _contexts;

        public HideBannerSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.RemoveAds);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasRemoveAds;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            _adService.HideBanner();
        }
    }
}
