/*
 * Feature that runs the show system before the hide system, so a hide in the same pass wins.
 */
using Zalvevex.InitialOffer;

namespace Zalvevex
{
  public class InitialOfferUiSystem : InjectableFeature
  {
    public InitialOfferUiSystem(Contexts contexts) : base("Initial offer system")
    {
      Add(new ShowInitialOfferViewSystem(contexts));
      Add(new HideInitialOfferViewSystem(contexts));
    }
  }
}
