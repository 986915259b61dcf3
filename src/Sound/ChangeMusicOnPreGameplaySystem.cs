/*
 * Each time the meta game state enters pre-gameplay, silences the menu music.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.Sound
{
    public class ChangeMusicOnPreGameplaySystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        readonly MusicService _musicService;

        public ChangeMusicOnPreGameplaySystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasGameState && entity.gameState.current == GameState.PreGameplay;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // SingleEntity expects exactly one collected entity, the game-state holder. Arriving
            // from None switches the menu music off at once without a fade; arriving from any
            // other state fades it out.
            if (entities.SingleEntity().gameState.previous == GameState.None)
            {
                _musicService.TurnOffMusic(MusicMixerProperties.MenuMusicVolume);
            }
            else
            {
                _musicService.FadeOutMusic(MusicMixerProperties.MenuMusicVolume);
            }
        }
    }
}
