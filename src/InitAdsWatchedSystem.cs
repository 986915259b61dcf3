/*
 * At startup it creates the unique adsWatched meta entity from the stored count. When nothing is
 * stored yet, it uses zero and writes that zero back. After this runs, AddAdWatchedCurrencySystem
 * and AdCurrencyConfig can read and replace the component.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class InitAdsWatchedSystem: IInitializeSystem
    {
        private readonly Contexts _contexts;

        [Inject] private IStorageService _storageService;

        public InitAdsWatchedSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            if (_storageService.HasKey("tbs.meta.adsWatched"))
            {
                // Uses the same key that AddAdWatchedCurrencySystem writes after each rewarded ad.
                _contexts.meta.CreateEntity().AddAdsWatched(_storageService.GetInt("tbs.meta.adsWatched"));
            }
            else
            {
                _contexts.meta.CreateEntity().AddAdsWatched(0);
                _storageService.SetInt("tbs.meta.adsWatched",0);
            }
        }
    }
}
