/*
 * Shows the top bar's shop button while the window on the same object is open, and hides it once
 * that window closes. Awake registers one handler on the window's opened list and one on its
 * closed list.
 */
using Zenject;
using UnityEngine;
using Zalvevex.Common.GUI;

namespace Zalvevex
{
    [RequireComponent(typeof(Window))]
    public class VisibleTopBarShopButtonWindow : MonoBehaviour
    {
        private Window _window;

        [Inject]
        readonly TopBar.TopBarService _topBarService;


        private void Awake()
        {
            _window = GetComponent<Window>();

            _window.Closed.Add(OnClose);
            _window.Opened.Add(OnOpen);
        }

        void OnOpen()
        {
            _topBarService.SetShopButtonVisibility(true);
        }

        public void OnClose()
        {
            _topBarService.SetShopButtonVisibility(false);
        }
    }
}
