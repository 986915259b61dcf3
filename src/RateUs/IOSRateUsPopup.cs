/*
 * iOS rate prompt. Show stores the completion callback and first calls RequestStoreReview. Only
 * when that returns false does it subscribe to the native dialog's static completion event and
 * open the dialog with localized texts and the store id. Dialog results go to the base handlers,
 * and then the callback runs.
 */
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.RateUs
{
    public class IosRateUsPopup : IRateUsPopup
    {
        private string appleId = "YOUR_APPLE_APP_ID";
        
        public override void Show(System.Action onPopupComplete)
        {
            base.Show(onPopupComplete);

            if (!RequestStoreReview())
            {
                IOSRateUsPopUp.onRateUSPopupComplete += OnPopupComplete;
                    
                var rateUs = new NativeRateUS(_localizationService.GetLocalizedText("Rate_Header"),
                    _localizationService.GetLocalizedText("Rate_Content"),
                    _localizationService.GetLocalizedText("RATE_US_POPUP_RATE"),
                    _localizationService.GetLocalizedText("RATE_US_POPUP_LATER"),
                    _localizationService.GetLocalizedText("RATE_US_POPUP_DECLINE"));
                rateUs.SetAppleId(appleId);
                rateUs.InitRateUS();   
            }
        }

        
        /// <summary>
        /// Reports completion through the stored callback and returns true, so Show then opens no
        /// dialog.
        /// </summary>
        private bool RequestStoreReview()
        {
            OnPopupCompleteCallback();
            return true;
        }
        
        private void OnPopupComplete(MessageState state)
        {
            switch (state)
            {
                case MessageState.RATED:
                    OnYesClick();
                    break;
                case MessageState.DECLINED:
                    OnDeclineClick();
                    break;
                case MessageState.REMIND:
                    OnLaterClick();
                    break;
                default:
                    break;
            }
            
            // Unsubscribe before the callback, so that a later dialog does not deliver its result
            // here twice.
            IOSRateUsPopUp.onRateUSPopupComplete -= OnPopupComplete;
            OnPopupCompleteCallback();
        }

        /// <summary>
        /// After the base handler stores the flag, opens the App Store rating page for appleId.
        /// </summary>
        protected override void OnYesClick()
        {
            base.OnYesClick();
            IOSNative.RedirectToAppStoreRatingPage(appleId);
        }
    }
}
