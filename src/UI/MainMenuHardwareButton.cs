/*
 * Replaces the back-key action on the main menu with a localized exit confirmation dialog. "NO" is
 * flagged as the back button, which ModalWindow honours while the dialog's close control is
 * hidden, and it only closes the dialog. "YES" closes the dialog and then quits the application,
 * because its close listener is added before its action.
 */
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zenject;

namespace Zalvevex.UI
{
    public class MainMenuHardwareButton : HardwareButton
    {
        [Inject] private readonly ModalService _modalService;
        [Inject] private readonly LocalizationService _localizationService;

        protected override void Clicked()
        {
            _modalService.ShowModal(new ModalWindowParams()
                .SetHeader(_localizationService.GetLocalizedText("Confirm_Exit_header"))
                .SetContent(_localizationService.GetLocalizedText("Confirm_Exit_content"))
                .SetButtons(
                    new ButtonSetUp(_localizationService.GetLocalizedText("NO"),
                        null, null, true, true, 15f, true),
                    new ButtonSetUp(_localizationService.GetLocalizedText("YES"),
                        QuitGame, null, true, true, 15f, false)));
        }

        private void QuitGame()
        {
            UnityEngine.Application.Quit();
        }
    }
}
