/*
 * On injection, registers its OnPurchase handler with the in-app service's purchase event, which
 * passes a product id string.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
  public class RemoveAdsObserver
  {
    [Inject]
    private readonly Common.InAppService _service;

    [Inject]
    public void Init()
    {
      _service.OnPurchase.Add(OnPurchase);
    }

    private void OnPurchase(string id)
    {
    }
  }
}
