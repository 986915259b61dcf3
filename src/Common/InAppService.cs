/*
 * Coordinates one in-app purchase at a time between the UI and an IInAppProvider. BuyInApp records
 * the pending product, shows a wait modal and asks the provider to buy. The provider reports back
 * through ConfirmPurchase or FailPurchase, which close that modal, raise OnPurchase or
 * OnPurchaseFailed and clear the pending product. Price and ownership queries go straight to the
 * provider by product id.
 */
namespace Zalvevex.Common
{
    using UnityEngine;
    using Zenject;
    using GUI;

    public class InAppService
    {
        private const string WAIT_HDR = "Wait_hdr";
        private const string WAIT_MSG = "PURCHASING";
        
        private InAppCurrency _purchasingProduct;
        [Inject]
        private readonly AnalyticsService _analyticsService;
        [Inject]
        private readonly IStorageService _storageService;
        [Inject]
        private readonly ModalService _modalService;
        [Inject]
        private readonly IInAppProvider _provider;
        [Inject]
        private readonly InAppConfig _config;
        [Inject]
        private readonly LocalizationService _localization;

        public BetterEvent<string> OnPurchase;
        public BetterEvent<string> OnPurchaseFailed;
        
        
        /// <summary>
        /// Runs after field injection, so _config is already available; it indexes the config and
        /// creates both events.
        /// </summary>
        [Inject]
        private void Initialize()
        {
            _config.Init();
            OnPurchase = new BetterEvent<string>(10);
            OnPurchaseFailed = new BetterEvent<string>(10);
        }

        public void BuyInApp(InAppCurrency product)
        {
            // A second request while one is pending fails at once and leaves the first untouched;
            // the failure event carries the rejected product's id.
            if (_purchasingProduct != null)
            {
                OnPurchaseFailed.Invoke(product.definition.productId);
                return;
            }
            // Recorded before calling the provider, because a provider can report back
            // synchronously. The test provider does this: it calls FailPurchase, which clears the
            // field again before BuyInApp returns.
            _purchasingProduct = product;
            ShowWaitModal();
            _provider.BuyInApp(product.definition.productId);
        }

        private void ShowWaitModal()
        {
            string title = _localization.GetLocalizedText(WAIT_HDR);
            string content = _localization.GetLocalizedText(WAIT_MSG);
            // The close button is on but background closing is off, so a tap outside cannot
            // dismiss the wait dialog.
            ModalWindowParams modalWindowParams = new ModalWindowParams().SetContent(content).SetCloseEnable(true).SetBgCloseButtonEnabled(false);
            _modalService.ShowModal(modalWindowParams);
        }

        public bool IsBought(InAppCurrency product)
        {
            return _provider.IsBought(product.definition.productId);
        }

        public bool IsBought(string productId)
        {
            return _provider.IsBought(productId);
        }

        public void RestorePurchases()
        {
            _provider.RestorePurchases();
        }

        /// <summary>
        /// Gets price in given country with currency
        /// </summary>
        public string GetPriceString(string productId)
        {
            return _provider.GetPriceString(productId);
        }

        /// <summary>
        /// The currency grants the purchase first, then the top modal closes and listeners hear of
        /// success. _purchasingProduct is cleared last, so a listener that starts a new purchase
        /// inside OnPurchase is rejected.
        /// </summary>
        public void ConfirmPurchase(ShopItem product)
        {
            InAppCurrency currency = (InAppCurrency) product.price.currency;
            string id = currency.definition.productId;
            currency.ConfirmPurchase(product);
            _modalService.CloseLastModal();
            OnPurchase.Invoke(id);
            _purchasingProduct = null;
        }

        public void FailPurchase(ShopItem product)
        {
            InAppCurrency currency = (InAppCurrency) product.price.currency;
            string id = currency.definition.productId;
            // Closes whatever dialog is on top of the stack, then reports the failure and frees
            // the slot for a new purchase.
            _modalService.CloseLastModal();
            OnPurchaseFailed.Invoke(id);
            _purchasingProduct = null;
        }

        public void SendPurchaseEvent(ShopItem product, PurchaseStatus status, string receipt)
        {
            InAppCurrency currency = (InAppCurrency) product.price.currency;
            string id = currency.definition.productId;
            string code = GetPriceCode(currency);
            float price = GetPrice(currency);
        }

        public float GetPrice(InAppCurrency product)
        {
            return _provider.GetPrice(product.definition.productId);
        }

        public string GetPriceCode(InAppCurrency product)
        {
            return _provider.GetPriceCode(product.definition.productId);
        }
        
        /// <summary>
        /// Clears every stacked dialog first, then shows one centered, closable dialog whose body
        /// is the localized message.
        /// </summary>
        public void DisplayMessage(string header, string message)
        {
            _modalService.CloseAllModals();
            ModalWindowParams modalParams = new ModalWindowParams();
            modalParams.ContentBottom = _localization.GetLocalizedText(message);
            modalParams.Position = ModalWindowPosition.Middle;
            modalParams.CloseEnable = true;
            _modalService.ShowModal(modalParams);
        }
    }
}
