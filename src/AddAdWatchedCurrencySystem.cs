/*
 * Reacts when RewardedAdWatched is added in the meta context. For a "Skin" placement it increments
 * the unique adsWatched count by one and saves the new value under the storage key that
 * InitAdsWatchedSystem reads at startup. CurrenciesSystem adds InitAdsWatchedSystem first, so the
 * adsWatched component exists before this runs.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class AddAdWatchedCurrencySystem: ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        [Inject] private IStorageService _storageService;

        public AddAdWatchedCurrencySystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.RewardedAdWatched.Added());
        }

        /// <summary>
        /// Skips entities whose RewardedAdWatched was removed again before execution.
        /// </summary>
        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasRewardedAdWatched;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var e in entities)
            {
                if (e.rewardedAdWatched.placement != "Skin")
                {
                    return;
                }
                _contexts.meta.ReplaceAdsWatched(_contexts.meta.adsWatched.value +1);
                // Saving after each increment keeps the stored count equal to the one in memory,
                // so the next start restores the same value.
                _storageService.SetInt("tbs.meta.adsWatched",_contexts.meta.adsWatched.value);
            }
        }
    }
}
