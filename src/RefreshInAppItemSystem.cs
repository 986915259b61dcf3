/*
 * When the meta InAppStoreReady flag is set, calls RefreshOnInAppStoreReady on every registered
 * in-app item listener, such as InAppPriceLabel, so prices can be filled in once the store has
 * them.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
  public class RefreshInAppItemSystem : ReactiveSystem<MetaEntity>
  {
    private Contexts _contexts;
    private IGroup<UiEntity> _listeners;

    public RefreshInAppItemSystem(Contexts contexts) : base(contexts.meta)
    {
      _contexts = contexts;
      _listeners = _contexts.ui.GetGroup(UiMatcher.InAppItemListener);
    }

    protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
    {
      return context.CreateCollector(MetaMatcher.InAppStoreReady);
    }

    protected override bool Filter(MetaEntity entity)
    {
      // Skips entities whose flag was set and then cleared again before this system ran.
      return entity.isInAppStoreReady;
    }

    protected override void Execute(List<MetaEntity> entities)
    {
      foreach (var entity in _listeners)
      {
        entity.inAppItemListener.instance.RefreshOnInAppStoreReady();
      }
    }
  }
}
