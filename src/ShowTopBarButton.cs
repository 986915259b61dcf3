/*
 * Wires the button's click to TopBarService.ShowTopBar from an [Inject] method, which Zenject
 * calls after filling the injected field.
 */
using Zalvevex.TopBar;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class ShowTopBarButton : MonoBehaviour
    {
        [Inject]
        private readonly TopBarService _topBarService;

        [Inject]
        private void Init()
        {
            GetComponent<Button>().onClick.AddListener(_topBarService.ShowTopBar);
        }
    }
}
