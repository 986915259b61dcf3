/*
 * Shows a native dialog with localized outdated-version text. Once the dialog completes, it quits
 * the app and opens the store listing for this application identifier.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameVersion {
    public class AndroidForceUpdatePopup : IForceUpdatePopup {
        [Inject]
        private readonly LocalizationService _localizationService;

        public void Show() {
            AndroidMessage.onMessagePopupComplete += OnUpdateClick;
            new NativeMessage(
                title:      _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_TITLE"),
                message:    _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_MESSAGE"),
                button1:    _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_BUTTON")
            );
        }

        private void OnUpdateClick(MessageState state) {
            Application.Quit();
            Application.OpenURL("market://details?id=" + Application.identifier);
            // Unsubscribing here keeps the handler from running again for later native popups.
            AndroidMessage.onMessagePopupComplete -= OnUpdateClick;
        }
    }
}
