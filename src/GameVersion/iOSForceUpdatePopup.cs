/*
 * Shows a native dialog with localized outdated-version text. When it completes, it quits the app
 * and calls IOSNative.RedirectToAppStoreRatingPage.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameVersion {
    public class iOSForceUpdatePopup : IForceUpdatePopup {
        [Inject]
        private readonly LocalizationService _localizationService;

        public void Show() {
            IOSMessage.onMessagePopupComplete += OnUpdateClick;
            new NativeMessage(
                title: _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_TITLE"),
                message: _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_MESSAGE"),
                button1: _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_BUTTON")
            );
        }

        private void OnUpdateClick(MessageState state) {
            Application.Quit();
            IOSNative.RedirectToAppStoreRatingPage("YOUR_APP_STORE_ID");
            // Removing the handler keeps it from firing on later iOS message completions.
            IOSMessage.onMessagePopupComplete -= OnUpdateClick;
        }
    }
}
