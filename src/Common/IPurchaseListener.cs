/*
 * Declares a listener told which shop item a purchase succeeded or failed for.
 */
namespace Zalvevex.Common
{
    public interface IPurchaseListener
    {
        void OnPurchaseMade(ShopItem item);
        void OnPurchaseFailed(ShopItem item);
    }
}
