/*
 * On click, removes the newest window from the shared history and opens it; an empty history makes
 * Last() throw InvalidOperationException.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(Button))]
    public class ShowPreviousWindowButton : MonoBehaviour
    {
        [Inject]
        private readonly WindowsHistoryService  _windowsHistory;

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnButtonClick);
        }

        private void OnButtonClick()
        {
            _windowsHistory.PopLastWindow().Open();
        }
    }
}
