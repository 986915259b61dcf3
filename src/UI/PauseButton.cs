/*
 * On click, shows a pause dialog whose parameters request a round pause through SetPause(true).
 * "QUIT" closes the dialog first and then sets the game state to GameOver. "RESUME" is flagged as
 * the back-key button and only closes the dialog.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(Button))]
    public class PauseButton : MonoBehaviour
    {
        [Inject] private readonly ModalService _modalService;
        [Inject] private readonly GameStateService _gameStateService;
        
        private Button _button;

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(ButtonClicked);
        }
        
        private void ButtonClicked()
        {
            _modalService.ShowModal(new ModalWindowParams()
                .SetPause(true)
                .SetHeader("PAUSE")
                .SetContent("GAME PAUSED")
                .SetButtons(
                    new ButtonSetUp("QUIT", QuitRound),
                    new ButtonSetUp("RESUME", null, null, true, true, 15f, true)
                )
            );
        }

        private void QuitRound()
        {
            _gameStateService.SetState(GameState.GameOver);
        }
    }
}
