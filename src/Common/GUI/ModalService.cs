/*
 * Drives one shared ModalWindow as a stack of dialogs: ShowModal pushes its parameters and opens
 * them, and each window-closed callback pops the top entry and reopens whatever is then on top.
 * SetRoot must run before ShowModal or CloseAllModals, because it builds the window from the
 * configured prefab, injects it and its close-button sound by hand, and closes it so it starts
 * hidden. The constructor subscribes to a static event on ModalWindow rather than to a particular
 * instance.
 */
namespace Zalvevex.Common.GUI
{
    using System.Collections.Generic;
    using UnityEngine;
    using Zenject;

    public class ModalService : IModalService
    {
        [Inject]
        public readonly ModalConfig modalConfig;
        [Inject]
        private readonly DiContainer _diContainer;
        private GameObject _modalWindowGameObject;
        private ModalWindow _modalWindow;
        private List<ModalWindowParams> _modalWindowParams = new List<ModalWindowParams>();

        /// <summary>
        /// The context argument is not read; construction subscribes to the static window-closed
        /// event and hands the localization to ModalWindowParams.Default.
        /// </summary>
        public ModalService(Contexts context, LocalizationService localization)
        {
            ModalWindow.Closed.Add(ModalWindowClosed);
            ModalWindowParams._localization = localization;
        }

        /// <summary>
        /// Pops the dialog that just closed and reopens the one beneath it. For example, with A
        /// then B stacked, closing B leaves [A] and reopens A, and closing A leaves the stack empty
        /// so nothing reopens. An already empty stack is left as it is.
        /// </summary>
        private void ModalWindowClosed()
        {
            if (_modalWindowParams.Count > 0)
            {
                _modalWindowParams.RemoveAt(_modalWindowParams.Count - 1);
            }

            if (_modalWindowParams.Count > 0)
            {
                _modalWindow.Open(_modalWindowParams[_modalWindowParams.Count - 1]);
            }
        }

        public void SetRoot(GameObject rootObject)
        {
            // The window is instantiated as a child of rootObject; Object.Instantiate bypasses the
            // container, so the window and its close button's sound component are injected
            // explicitly on the next lines.
            _modalWindow = Object.Instantiate(modalConfig.modalWindowPrefab, rootObject.transform).GetComponent<ModalWindow>();
            _diContainer.Inject(_modalWindow);
            _diContainer.Inject(_modalWindow.closeButton.GetComponent<UIButtonSound>());
            _modalWindow.Close();
        }

        public void ShowModal(string header, string content)
        {
            ShowModal(new ModalWindowParams().SetHeader(header).SetContent(content));
        }

        public void ShowModal(ModalWindowParams modalWindowParams)
        {
            // Pushed before Open so the top of the stack always matches the dialog being shown.
            _modalWindowParams.Add(modalWindowParams);
            _modalWindow.Open(modalWindowParams);
        }

        public void CloseAllModals()
        {
            // The stack is emptied before Close raises Closed, so no dialog below is reopened.
            _modalWindowParams.Clear();
            _modalWindow.Close();
        }

        /// <summary>
        /// Leaves the stack to ModalWindowClosed, and does nothing if SetRoot has not created a
        /// window yet.
        /// </summary>
        public void CloseLastModal()
        {
            if (_modalWindow != null) _modalWindow.Close();
        }
    }
}
