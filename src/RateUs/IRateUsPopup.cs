/*
 * Base class for the platform rate prompts. It holds the injected storage and localization
 * services and the caller's completion callback. Rate and Decline both store true under the rated
 * key that InitHasRatedUsSystem reads, while Later stores nothing. Subclasses report completion
 * through OnPopupCompleteCallback, which does nothing if no callback was set.
 */
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.RateUs
{
    public abstract class IRateUsPopup
    {
        [Inject]
        protected readonly IStorageService _storageService;
        [Inject]
        protected readonly LocalizationService _localizationService;

        protected System.Action onPopupComplete;
        
        public virtual void Show(System.Action onPopupCompleteCallback)
        {
            onPopupComplete = onPopupCompleteCallback;
        }

        protected virtual void OnYesClick()
        {
            _storageService.SetBool("tbs.meta.ratedUs", true);
        }
        
        protected virtual void OnDeclineClick()
        {
            _storageService.SetBool("tbs.meta.ratedUs", true);
        }

        protected virtual void OnLaterClick() { }
        
        protected void OnPopupCompleteCallback()
        {
            onPopupComplete?.Invoke();
        }
    }
}
