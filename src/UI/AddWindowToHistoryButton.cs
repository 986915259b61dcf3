/*
 * On each click of the attached button, passes the assigned Window to the injected
 * WindowsHistoryService. The listener is added in Awake, but the service is only used at click
 * time.
 */
using System;
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(Button))]
    public class AddWindowToHistoryButton : MonoBehaviour
    {
        [Inject] private readonly WindowsHistoryService _windowsHistory;

        public Window _window;

        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnButtonClick);
        }

        private void OnButtonClick()
        {
            _windowsHistory.AddWindow(_window);
        }
    }
}
