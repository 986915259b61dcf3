/*
 * Android rate prompt shown through the native dialog. Show stores the completion callback,
 * subscribes to the dialog's static completion event, fills the dialog with localized texts and a
 * store link built from the app identifier, and opens it. The dialog's result is sent to the
 * matching base handler before the callback runs.
 */
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.RateUs
{
    public class AndroidRateUsPopup : IRateUsPopup
    {
        public override void Show(System.Action onPopupComplete)
        {
            base.Show(onPopupComplete);

            AndroidRateUsPopUp.onRateUSPopupComplete += OnPopupComplete;

            var rateUs = new NativeRateUS(_localizationService.GetLocalizedText("Rate_Header"),
                _localizationService.GetLocalizedText("Rate_Content"),
                _localizationService.GetLocalizedText("RATE_US_POPUP_RATE"),
                _localizationService.GetLocalizedText("RATE_US_POPUP_LATER"),
                _localizationService.GetLocalizedText("RATE_US_POPUP_DECLINE"));
            rateUs.SetAndroidLink("market://details?id=" + Application.identifier);
            rateUs.InitRateUS();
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
            
            // Unsubscribing before the callback keeps a later Show from adding a second handler
            // and getting the result twice.
            AndroidRateUsPopUp.onRateUSPopupComplete -= OnPopupComplete;
            OnPopupCompleteCallback();
        }

        /// <summary>
        /// Records the rated flag through the base handler, then opens the store page for this app.
        /// </summary>
        protected override void OnYesClick()
        {
            base.OnYesClick();
            OpenURL.RateUs(Application.identifier);
        }
    }
}
