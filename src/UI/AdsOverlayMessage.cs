/*
 * Shows a localized warning overlay when an ad fails. Awake registers both ad callbacks with the
 * ad flow controller. The start handler does nothing, and the end handler reacts only to
 * unsuccessful ads, looking up the text by its key.
 */
using Zalvevex.Common;
using Zalvevex.UI.OverlayMessage;
using UnityEngine;
using Zenject;

namespace Zalvevex.Ui
{
    public class AdsOverlayMessage : MonoBehaviour
    {
        [Inject]
        readonly IAdFlowController _adFlowController;

        [Inject]
        readonly OverlayMessageManager _overlayMessageManager;

        [Inject]
        readonly LocalizationService _localizationService;


        void Awake()
        {
            _adFlowController.SignToAdEvents(OnAdStarted, OnAdEnded);
        }

        private void OnAdEnded(bool succeed)
        {
            if (!succeed)
            {
                _overlayMessageManager.ShowWarning(_localizationService.GetLocalizedText("AD_FAILED"));
            }
        }

        private void OnAdStarted()
        {

        }
    }
}
