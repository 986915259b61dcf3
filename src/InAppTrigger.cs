/*
 * Trigger asset that fires when a purchase is made with any of its listed currencies. It
 * subscribes to the purchase observer when injected.
 */
using System.Collections.Generic;
using System.Linq;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
  [CreateAssetMenu(menuName = "Config/Triggers/Unlock Skin Trigger")]
  public class InAppTrigger : Trigger, IPurchaseListener
  {
    public List<Currency> currencies;

    [Inject]
    private void Init(PurchaseObserver observer)
    {
      observer.AddListener(this);
    }

    public void OnPurchaseFailed(ShopItem item) { }

    public void OnPurchaseMade(ShopItem shopItem)
    {
      // Matching uses the purchased item's price currency rather than the item itself, and failed
      // purchases are ignored.
      if (currencies.Contains(shopItem.price.currency))
      {
        Notify();
      }
    }
  }
}
