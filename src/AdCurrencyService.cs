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
        /// Only starts the ad. The count rises later, when AddAdWatchedCurrencySystem sees the
        /// "Skin" placement watched.
        /// </summary>
        public void AddCurrency()
        {
            _adsService.ShowRewardedAd("Skin");
        }
    }
}
