/*
 * Hides the top bar's shop button while its Window is open: Opened sets the visibility to false
 * and Closed sets it back to true, both through the shared TopBarService subscribed in Awake.
 */
using Zalvevex.Common.GUI;
using Zalvevex.TopBar;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Window))]
    public class WindowHideTopBarShopButtonBehaviour : MonoBehaviour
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

        private void OnOpen() { _topBarService.SetShopButtonVisibility(false); }

        public void OnClose() { _topBarService.SetShopButtonVisibility(true); }
    }
}
