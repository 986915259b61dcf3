/*
 * Pauses the round while its Window is open and starts the resume countdown when the window
 * closes. Awake hooks the window's Opened and Closed events. Pausing hides the top bar, sets the
 * core isRoundPaused flag and hides the pause button. Closing shows the top bar and leaves
 * clearing the flag to UnpauseCountdownView.
 */
using Zalvevex.Common.GUI;
using Zalvevex.TopBar;
using UnityEngine;
using Zenject;
using Window = Zalvevex.Common.GUI.Window;

namespace Zalvevex.Round
{
    [RequireComponent(typeof(Window))]
    public class PauseWindow : MonoBehaviour
    {
        [Inject]
        protected readonly Contexts _contexts;

        public GameObject pauseButton;
        public UnpauseCountdownView countdownView;
        
        [Inject]
        private readonly TopBarService _topBarService;

        private Window _window;

        private void Awake()
        {
            _window = GetComponent<Window>();
            _window.Opened.Add(PauseGame);
            _window.Closed.Add(UnpauseGame);
        }

        private void UnpauseGame()
        {
            _topBarService.ShowTopBar();
            countdownView.StartUnpauseCountdown();
        }

        public void PauseGame()
        {
            _topBarService.HideTopBar();
            SetPause(true);
        }

        private void SetPause(bool val)
        {
            _contexts.core.isRoundPaused = val;
            pauseButton.SetActive(!val);
        }
    }
}
