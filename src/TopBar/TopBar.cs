using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.TopBar
{
    /// <summary>
    /// The top bar view (currency and shop button), shown and hidden through its CanvasGroup by
    /// TopBarService.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class TopBar : MonoBehaviour
    {
        public GameObject shopButton;

        [Inject]
        private void Init(TopBarService topBarService)
        {
            topBarService.SetView(this);
        }

        internal void Apply(bool isVisible, bool isShopButtonVisible)
        {
            GetComponent<CanvasGroup>().SetActive(isVisible);
            if (shopButton != null)
            {
                shopButton.SetActive(isShopButtonVisible);
            }
        }
    }
}
