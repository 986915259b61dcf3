/*
 * Button that buys a one-time purchase through its shop item's in-app currency. It hides itself if
 * the remove-ads flag is already set, or later when its trigger fires.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
  public class NonConsumableButton : MonoBehaviour
  {
    public Common.ShopItem inApp;
    public Common.Trigger trigger;

    [Inject] private readonly Common.InAppService _inAppService;
    [Inject] private readonly Contexts _contexts;
    private GameObject _gameObject;

    private void Start()
    {
      _gameObject = gameObject;

      if (_contexts.meta.hasRemoveAds)
      {
        HideButton();
      }
      else
      {
        // The button listens for the trigger and for clicks only while it is still visible.
        trigger.Subscribe(HideButton);
        GetComponent<Button>().onClick.AddListener(ButtonClicked);
      }
    }

    private void ButtonClicked()
    {
      // The as cast gives null if the price currency is not an InAppCurrency.
      _inAppService.BuyInApp(inApp.price.currency as InAppCurrency);
    }

    private void HideButton()
    {
      _gameObject.SetActive(false);
    }
  }
}
