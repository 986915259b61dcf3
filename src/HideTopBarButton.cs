/*
 * Hides the top bar through the injected TopBarService whenever the attached button is clicked;
 * the listener is added once injection completes.
 */
using Zalvevex.TopBar;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class HideTopBarButton : MonoBehaviour
    {
        [Inject] private readonly TopBarService _topBarService;

        [Inject]
        private void Init()
        {
            GetComponent<Button>().onClick.AddListener(_topBarService.HideTopBar);
        }
    }
}
