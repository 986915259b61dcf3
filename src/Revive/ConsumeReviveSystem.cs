/*
 * When the meta revive state becomes Consumed, by ConsumeReviveButton or a mouse press in
 * ReviveWaitForUserInputSystem, returns the game to Gameplay through GameStateService;
 * ResumeGameSystem reacts to the same state to release the player.
 */
namespace Zalvevex.Revive
{
    using Entitas;
    using Zenject;

    public class ConsumeReviveSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        private readonly GameStateService _gameStateService;

        public ConsumeReviveSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.ReviveState.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasReviveState && entity.reviveState.current == ReviveState.Consumed;
        }

        protected override void Execute(System.Collections.Generic.List<MetaEntity> entities)
        {
            this._gameStateService.SetState(GameState.Gameplay);
        }
    }
}
