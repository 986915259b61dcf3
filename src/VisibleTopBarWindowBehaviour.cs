/*
 * Hooks its Window's Opened and Closed events to the shared TopBarService; both handlers call
 * HideTopBar, so opening or closing this window hides the top bar.
 */
using Zalvevex.Common.GUI;
using Zalvevex.TopBar;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Window))]
    public class VisibleTopBarWindowBehaviour : MonoBehaviour
    {
        private Window _window;

        [Inject]
        private readonly TopBarService _topBarService;

        private void Awake()
        {
            _window = GetComponent<Window>();
            _window.Closed.Add(OnClose);
            _window.Opened.Add(OnOpen);
        }

        private void OnOpen() { _topBarService.HideTopBar(); }

        public void OnClose() { _topBarService.HideTopBar(); }
    }
}
