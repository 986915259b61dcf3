/*
 * When the meta game state enters revive, fades the in-game music out and fades the clock music
 * in.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex.Sound
{
    public class ChangeMusicOnReviveSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        readonly MusicService _musicService;

        public ChangeMusicOnReviveSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Only the current state is checked, so entering Revive from any previous state makes
            // the switch.
            return entity.hasGameState && entity.gameState.current == GameState.Revive;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            _musicService.FadeOutMusic(MusicMixerProperties.IngameMusicVolume);
            _musicService.FadeInMusic(MusicMixerProperties.ClockMusicVolume, 1);
        }
    }
}
