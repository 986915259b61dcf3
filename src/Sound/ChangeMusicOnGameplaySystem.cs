/*
 * Turns the in-game music on when the meta game state moves from revive to gameplay. It also does
 * so when the state enters pre-gameplay from any state except gameplay.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.Sound
{
    public class ChangeMusicOnGameplaySystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        readonly MusicService _musicService;

        public ChangeMusicOnGameplaySystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // && binds tighter than ||, so this reads as (Revive to Gameplay) or (to PreGameplay,
            // not from Gameplay). Example: None to PreGameplay passes, while Gameplay to
            // PreGameplay does not.
            return entity.hasGameState &&
                (entity.gameState.previous == GameState.Revive && entity.gameState.current == GameState.Gameplay ||
                entity.gameState.current == GameState.PreGameplay && entity.gameState.previous != GameState.Gameplay);
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            _musicService.TurnOnMusic(MusicMixerProperties.IngameMusicVolume);
        }
    }
}
