/*
 * Keeps a list of purchase listeners and notifies each one, in the order added, that a shop
 * purchase succeeded or failed.
 */
using System.Collections.Generic;

namespace Zalvevex.Common
{
    public class PurchaseObserver
    {
        private List<IPurchaseListener> _listeners;

        public PurchaseObserver()
        {
            _listeners = new List<IPurchaseListener>();
        }

        public void AddListener(IPurchaseListener listener)
        {
            // Duplicates are allowed; a listener added twice is notified twice, and Remove drops
            // only its first occurrence.
            _listeners.Add(listener);
        }

        public void RemoveListener(IPurchaseListener listener)
        {
            _listeners.Remove(listener);
        }

        public void NotifyPurchase(ShopItem item)
        {
            // Adding or removing a listener from inside a callback changes the list during the
            // foreach, which throws InvalidOperationException.
            foreach(IPurchaseListener listener in _listeners)
            {
                listener.OnPurchaseMade(item);
            }
        }

        public void NotifyPurchaseFailed(ShopItem item)
        {
            foreach (IPurchaseListener listener in _listeners)
            {
                listener.OnPurchaseFailed(item);
            }
        }
    }
}
