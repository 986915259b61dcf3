/*
 * Feature containing a single system, InitRemoveAdsSystem.
 */
namespace Zalvevex {
    public class InAppPurchasesSystem : InjectableFeature {

        public InAppPurchasesSystem(Contexts contexts) {
            Add(new InitRemoveAdsSystem(contexts));
        }
    }
}
