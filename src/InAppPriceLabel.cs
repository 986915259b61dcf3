/*
 * Shows a store product's price in a TextMeshPro label. It fills the label at once if the store is
 * ready, and it registers as an in-app item listener so RefreshInAppItemSystem can fill it when
 * the store becomes ready.
 */
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
  public class InAppPriceLabel : MonoBehaviour, IInAppItemListener
  {
    public InAppCurrency inApp;

    [Inject]
    private readonly Common.InAppService _inAppService;

    [Inject]
    private readonly Contexts _contexts;

    private TextMeshProUGUI _label;

    private void Awake()
    {
      _label = GetComponent<TextMeshProUGUI>();
      
      // Both branches register the listener, and only the ready branch also writes the price
      // immediately.
      if (_contexts.meta.isInAppStoreReady)
      {
        RefreshOnInAppStoreReady();
        _contexts.ui.CreateEntity().AddInAppItemListener(this);
      }
      else
      {
        _contexts.ui.CreateEntity().AddInAppItemListener(this);
      }
    }

    public void RefreshOnInAppStoreReady()
    {
      var price = _inAppService.GetPriceString(inApp.definition.productId);
      _label.SetText(price);
    }
  }
}
