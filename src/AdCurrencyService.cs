using Zenject;

namespace Zalvevex
{
    public class AdCurrencyService
    {
        private readonly Contexts _contexts;

        [Inject] private AdService _adsService;

        protected AdCurrencyService(Contexts contexts)
        {
            _contexts = contexts;
        }

        /// <summary>
        /// Only starts the ad. The count rises later, when the ad has finished and
        /// AddAdWatchedCurrencySystem sees the "Skin" placement watched.
        /// </summary>
        public void AddCurrency()
        {
            _adsService.ShowRewardedAd("Skin", finished =>
            {
                if (finished)
                {
                    _contexts.meta.CreateEntity().AddRewardedAdWatched("Skin");
                }
            });
        }
    }
}
