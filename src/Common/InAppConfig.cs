/*
 * Holds the shop items sold for real money and indexes them by store product id. Init must run
 * before any lookup; InAppService does this when it is injected. Every item's price currency is
 * cast to InAppCurrency, so an item priced in any other currency makes Init throw.
 */
namespace Zalvevex.Common
{
    using System.Collections.Generic;
    using UnityEngine;
    using Zenject;

    [CreateAssetMenu(menuName = "Config/In App Config")]
    public class InAppConfig : ScriptableObject
    {
        public List<ShopItem> inAppConfig = new List<ShopItem>();
        private Dictionary<string, ShopItem> _inAppConfigMap = new Dictionary<string, ShopItem>();
        public void Init()
        {
            foreach (ShopItem shopItem in inAppConfig)
            {
                string id = ((InAppCurrency) shopItem.price.currency).definition.productId;
                // Indexer assignment means a repeated product id keeps the last item instead of
                // throwing.
                _inAppConfigMap[id] = shopItem;
            }
        }

        public InAppCurrency GetCurrencyById(string productId)
        {
            // An id that is not in the map throws KeyNotFoundException, and GetItemById behaves
            // the same way.
            return (InAppCurrency) (_inAppConfigMap[productId].price.currency);
        }

        public ShopItem GetItemById(string productId)
        {
            return _inAppConfigMap[productId];
        }

        /// <summary>
        /// Queues each item, its item object and its currency, so the container injects them when
        /// it resolves.
        /// </summary>
        public void BindConfig(DiContainer container)
        {
            container.BindInstance(this);
            foreach (ShopItem shopItem in inAppConfig)
            {
                container.QueueForInject(shopItem);
                container.QueueForInject(shopItem.item);
                container.QueueForInject(shopItem.price.currency);
            }
        }

    }
}
