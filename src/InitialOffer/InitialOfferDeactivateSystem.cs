/*
 * When an entity loses its ActiveInitialOffer component, marks the offer unavailable in storage
 * and overwrites the stored expiration, so InitInitialOfferSystem will not create it again.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.InitialOffer
{
  public class InitialOfferDeactivateSystem : ReactiveSystem<MetaEntity>
  {
    [Inject] private readonly Common.IStorageService _storage;

    public InitialOfferDeactivateSystem(Contexts contexts) : base(contexts.meta) { }

    protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
    {
      return context.CreateCollector(MetaMatcher.ActiveInitialOffer.Removed());
    }

    protected override bool Filter(MetaEntity entity)
    {
      // The component is already gone when this runs, so there is nothing left to filter on.
      return true;
    }

    protected override void Execute(List<MetaEntity> entities)
    {
      foreach (var entity in entities)
      {
        //Remove offer
        _storage.SetBool("tbs.meta.initialOfferAvailable", false);
        // 1 differs from the -1 default that means not started, so no new expiration is generated
        // from it.
        _storage.SetLong("tbs.meta.initialExpirationDate", 1);
      }
    }
  }
}
