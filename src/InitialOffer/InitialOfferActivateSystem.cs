/*
 * Persists an offer once its entity carries both the offer and its expiration time, setting the
 * stored availability flag and storing the expiration as a DateTime binary value. These are the
 * keys InitInitialOfferSystem reads back.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.InitialOffer
{
  public class InitialOfferActivateSystem : ReactiveSystem<MetaEntity>
  {
    [Inject] private readonly Common.IStorageService _storage;

    public InitialOfferActivateSystem(Contexts contexts) : base(contexts.meta) { }

    protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
    {
      // Adding either component triggers collection, and the filter waits until both are present,
      // whichever arrives first.
      return context.CreateCollector(MetaMatcher.ActiveInitialOffer.Added(),
        MetaMatcher.InitialOfferExpirationTime.Added());
    }

    protected override bool Filter(MetaEntity entity)
    {
      return entity.hasActiveInitialOffer && entity.hasInitialOfferExpirationTime;
    }

    protected override void Execute(List<MetaEntity> entities)
    {
      foreach (var entity in entities)
      {
        //Add new offer
        _storage.SetBool("tbs.meta.initialOfferAvailable", true);
        // If several entities arrive in one batch, the last one's expiration is the one left in
        // storage.
        _storage.SetLong("tbs.meta.initialExpirationDate", entity.initialOfferExpirationTime.value.ToBinary());
      }
    }
  }
}
