/*
 * Deactivates its own game object as soon as injection runs; Restore asks the in-app service to
 * restore purchases.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
  public class RestorePurchasesBehaviour : MonoBehaviour
  {
    public Button btn;


    [Inject] private readonly Common.InAppService _inAppService;

    [Inject]
    private void Inject()
    {
      gameObject.SetActive(false);
    }

    private void Restore()
    {
      _inAppService.RestorePurchases();
    }
  }
}
