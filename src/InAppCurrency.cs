/*
 * Acts as a currency whose payment is a store purchase. TryToPay remembers the caller's callbacks
 * and starts buying this product through the in-app service. ConfirmPurchase or FailPurchase then
 * completes that pending payment, runs the matching callback and clears both. Only one pending
 * pair is kept, so a second TryToPay before completion replaces the first caller's callbacks.
 */
using System;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
  [CreateAssetMenu(menuName = "Purchases/InApp Currency")]
  public class InAppCurrency : Common.Currency
  {
    public Common.InAppDefinition definition;

    [Inject] private readonly Common.InAppService _inAppService;
    [Inject] private readonly Common.PurchaseObserver _purchaseObserver;

    private Action _successCallback;
    private Action _failedCallback;

    /// <summary>
    /// There is no owned balance to check, so any amount counts as affordable and the store decides
    /// whether payment succeeds.
    /// </summary>
    public override bool ValidateOwnedCurrencyAmount(int neededValue)
    {
      return true;
    }

    /// <summary>
    /// The value argument is not used, because the price comes from the store product.
    /// </summary>
    public override void TryToPay(int value = 0, Action successCallback = null, Action failedCallback = null)
    {
      _successCallback = successCallback;
      _failedCallback = failedCallback;
      _inAppService.BuyInApp(this);
    }

    public override void AddCurrency(int value, Action addCallback = null)
    {
    }

    public override string GetValueFormat()
    {
      return GetPriceString();
    }

    public string GetPriceString()
    {
      return _inAppService.GetPriceString(definition.productId);
    }

    public void ConfirmPurchase(Common.ShopItem product)
    {
      // A purchase started through TryToPay with a success callback is reported to that callback
      // only, so purchase listeners such as InAppTrigger are not notified of it.
      if (_successCallback != null)
      {
        _successCallback();
      }
      else
      {
        _purchaseObserver.NotifyPurchase(product);
      }

      // The product is granted in both branches, after the notification.
      product.Grant();

      _successCallback = null;
      _failedCallback = null;
    }

    public void FailPurchase(Common.ShopItem product)
    {
      if (_failedCallback != null)
      {
        _failedCallback();
      }

      _successCallback = null;
      _failedCallback = null;

      // Unlike success, failure always reaches the purchase observer, even when a failure callback
      // has already run.
      _purchaseObserver.NotifyPurchaseFailed(product);
    }
  }
}
