/*
 * Rate prompt built on the in-game modal service. Show stores the completion callback and opens a
 * modal with Later, Decline and Rate buttons and the close button disabled. Each button handler
 * runs the base behaviour and then reports completion.
 */
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.UI;
using UnityEngine;

namespace Zalvevex.RateUs
{
    public class EditorRateUsPopup : IRateUsPopup
    {
        [Zenject.Inject]
        private readonly ModalService _modalService;
        
        public override void Show(System.Action onPopupComplete)
        {
            base.Show(onPopupComplete);
            
            var modalParams = new ModalWindowParams()
                .SetContent(_localizationService.GetLocalizedText("Rate_Content"))
                .SetHeader(_localizationService.GetLocalizedText("Rate_Header"))
                .SetCloseEnable(false)
                .SetButtons(new ButtonSetUp(_localizationService.GetLocalizedText("RATE_US_POPUP_LATER"), OnLaterClick),
                    new ButtonSetUp(_localizationService.GetLocalizedText("RATE_US_POPUP_DECLINE"), OnDeclineClick, null,
                        true,
                        true, 15, true),
                    new ButtonSetUp(_localizationService.GetLocalizedText("RATE_US_POPUP_RATE"), OnYesClick))
                .SetOnClose(OnLaterClick);

            _modalService.ShowModal(modalParams);
        }
        
        /// <summary>
        /// The base handler stores the flag first, so it is saved before the caller continues.
        /// </summary>
        protected override void OnYesClick()
        {
            base.OnYesClick();
            OnPopupCompleteCallback();
        }

        protected override void OnDeclineClick()
        {
            base.OnDeclineClick();
            OnPopupCompleteCallback();
        }

        protected override void OnLaterClick()
        {
            base.OnLaterClick();
            OnPopupCompleteCallback();
        }
    }
}
