/*
 * Groups the ads-watched systems so the stored count is loaded before any increments.
 */
using Zalvevex;

public class CurrenciesSystem: InjectableFeature
{
    public CurrenciesSystem(Contexts contexts)
    {
        Add(new InitAdsWatchedSystem(contexts));
        Add(new AddAdWatchedCurrencySystem(contexts));
    }
}
