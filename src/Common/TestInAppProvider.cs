/*
 * IInAppProvider that never contacts a store. BuyInApp immediately reports failure to InAppService
 * and shows a localized error message. Prices come from each definition's suggestedPrice with a
 * "$" suffix. ConfirmPurchase completes a purchase through InAppService and remembers
 * non-consumable ids so that IsBought and IsPayingUser report them.
 */
namespace Zalvevex.Common
{
	using System.Collections.Generic;
    using GUI;
    using Zenject;

    public class TestInAppProvider : IInAppProvider
    {
	    [Inject] private readonly InAppService _inAppService;
	    [Inject] private readonly ModalService _modal;
	    [Inject] private readonly InAppService _service;
	    [Inject] private readonly InAppConfig _config;
	    
	    private string _errHeader;
	    private string _errMsg;
	    
	    /// <summary>
	    /// Ownership is kept only in memory, so it starts empty with each new provider instance.
	    /// </summary>
	    private readonly HashSet<string> _boughtInApps = new HashSet<string>();
	    
	    protected TestInAppProvider()
	    {
		    _boughtInApps = new HashSet<string>();
		    // These keys are passed to DisplayMessage, which localizes the message key.
		    _errHeader = "Ios_Iap_Err_Header";
		    _errMsg = "Ios_Iap_Err_Msg";
	    }

	    public void FailPurchase(string definition)
	    {
		    ShopItem product = _config.GetItemById(definition);
		    _service.SendPurchaseEvent(product, PurchaseStatus.Completed, "completed");
	    }

	    public bool IsPayingUser => _boughtInApps.Count > 0;

	    public void BuyInApp(string productId)
	    {
		    ShopItem product = _config.GetItemById(productId);
		    // FailPurchase runs before the error message: it closes the wait modal, then
		    // DisplayMessage clears any remaining dialogs and shows the error.
		    _inAppService.FailPurchase(product);
		    ShowErrorMessage();
	    }

	    public bool IsBought(string productId)
	    {
		    return _boughtInApps.Contains(productId);
	    }

	    public void RestorePurchases()
	    {
	    }

	    public string GetPriceString(string productId)
	    {
		    InAppCurrency currency = _config.GetCurrencyById(productId);
		    int price = currency.definition.suggestedPrice;
		    // For example, a suggestedPrice of 5 gives "5$".
		    return price + "$";
	    }

	    public float GetPrice(string productId)
	    {
		    InAppCurrency currency = _config.GetCurrencyById(productId);
		    return currency.definition.suggestedPrice;
	    }

	    public string GetPriceCode(string productId)
	    {
		    return "$";
	    }

	    public void ConfirmPurchase(string productId)
	    {
		    ShopItem product = _config.GetItemById(productId);
		    _service.ConfirmPurchase(product);
		    InAppCurrency currency = _config.GetCurrencyById(productId);
		    // Consumables are not recorded, so IsBought stays false for them even after a
		    // purchase.
		    if (!currency.definition.isConsumable)
		    {
			    _boughtInApps.Add(productId);
		    }
		    _service.SendPurchaseEvent(product, PurchaseStatus.Completed, "completed");
	    }

	    protected void ShowErrorMessage()
	    {
		    _inAppService.DisplayMessage(_errHeader, _errMsg);
	    }
    }
}
