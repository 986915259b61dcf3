/*
 * Hides every registered initial-offer view when an active offer is flagged for destruction, or
 * when the game state becomes anything other than PreGameplay. It is the counterpart of
 * ShowInitialOfferViewSystem, which reacts to the same game-state group.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.InitialOffer
{
  public class HideInitialOfferViewSystem : ReactiveSystem<MetaEntity>
  {
    private readonly Contexts _contexts;
    private IGroup<UiEntity> _views;

    public HideInitialOfferViewSystem(Contexts contexts) : base(contexts.meta)
    {
      _contexts = contexts;
      _views = _contexts.ui.GetGroup(UiMatcher.InitialOfferView);
    }

    /// <summary>
    /// Collects entities entering either group: offer entities that also carry Destroy, and
    /// entities that gain a GameState component.
    /// </summary>
    protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
    {
      return new Collector<MetaEntity>(
        new[]
        {
          context.GetGroup(MetaMatcher.AllOf(MetaMatcher.ActiveInitialOffer, MetaMatcher.Destroy)),
          context.GetGroup(MetaMatcher.GameState)
        },
        new[] { GroupEvent.Added, GroupEvent.Added });
    }

    protected override bool Filter(MetaEntity entity)
    {
      // The first clause passes destroyed offers that still have their components, and the second
      // passes game-state changes for any state other than PreGameplay.
      return (entity.hasActiveInitialOffer && entity.hasInitialOfferExpirationTime) ||
             (entity.hasGameState &&
              entity.gameState.current != GameState.PreGameplay);
    }

    protected override void Execute(List<MetaEntity> entities)
    {
      // Which entities triggered the run does not matter, because all views are hidden.
      HideViews();
    }

    private void HideViews()
    {
      foreach (var entity in _views)
      {
        entity.initialOfferView.instance.Hide();
      }
    }
  }
}
