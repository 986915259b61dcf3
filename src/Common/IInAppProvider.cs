/*
 * Buys, checks and restores in-app products by id string, and reports each product's price as
 * text, number and code.
 */
namespace Zalvevex.Common
{
    public interface IInAppProvider
    {
        void BuyInApp(string product);
        bool IsBought(string product);
        void RestorePurchases();

        // price methods
        string GetPriceString(string product);
        float GetPrice(string product);
        string GetPriceCode(string product);
    }
}
