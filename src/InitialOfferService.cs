/*
 * Service that removes the initial offer by flagging every entity in the active-offer group for
 * destruction; it takes that group when constructed.
 */
using Zenject;

namespace Zalvevex
{
  public class InitialOfferService
  {
    private readonly Contexts _contexts;
    private readonly Entitas.IGroup<MetaEntity> _initialOffers;
    
    protected InitialOfferService(Contexts contexts)
    {
      _contexts = contexts;
      _initialOffers = _contexts.meta.GetGroup(MetaMatcher.ActiveInitialOffer);
    }

    public void RemoveInitialOffer()
    {
      foreach (var initialOffer in _initialOffers)
      {
        initialOffer.flagDestroy = true;
      }
    }

    public void BuyInitialOffer() {}
  }
}
