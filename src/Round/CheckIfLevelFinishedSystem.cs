/*
 * Treats any addition or replacement of the meta Level during Gameplay as finishing the stage,
 * creating a won RoundResult entity for FinishRoundSystem to handle. Level changes in other states
 * produce no result.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Round
{
    class CheckIfLevelFinishedSystem : ReactiveSystem<MetaEntity>
    {
        readonly Contexts _contexts;

        public CheckIfLevelFinishedSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.Level);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasLevel;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            if (_contexts.meta.gameState.current != GameState.Gameplay)
                return;

            // One result per batch, however many Level changes were collected.
            _contexts.meta.CreateEntity().AddRoundResult(true);
        }
    }
}
