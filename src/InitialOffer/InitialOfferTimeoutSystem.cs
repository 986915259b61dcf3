/*
 * On every execute pass, flags for destruction each active offer whose expiration time has been
 * reached by the unbiased clock. The Destroy flag is what HideInitialOfferViewSystem collects to
 * hide the views.
 */
using Entitas;

namespace Zalvevex.InitialOffer
{
  public class InitialOfferTimeoutSystem : IExecuteSystem
  {
    private readonly Contexts _contexts;
    private readonly IGroup<MetaEntity> _initialGroup;
    
    public InitialOfferTimeoutSystem(Contexts contexts)
    {
      _contexts = contexts;
      _initialGroup = _contexts.meta.GetGroup(MetaMatcher.ActiveInitialOffer);
    }

    public void Execute()
    {
      // GetEntities gives an array snapshot of the group for this pass.
      var entities = _initialGroup.GetEntities();

      if (entities.Length <= 0)
      {
        return;
      }

      foreach (var entity in entities)
      {
        if (entity.initialOfferExpirationTime.value <= UnbiasedTime.Instance.Now())
        {
          entity.flagDestroy = true;
        }
      }
    }
  }
}
