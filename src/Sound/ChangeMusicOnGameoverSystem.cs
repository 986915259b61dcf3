/*
 * When the game state becomes GameOver, switches to menu music. Coming from Revive, it turns off
 * the clock channel and plays the revive-end clip if music is enabled. Otherwise it turns off the
 * in-game channel. Menu music is turned on in both cases.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Sound
{
    public class ChangeMusicOnGameoverSystem : ReactiveSystem<MetaEntity>
    {
        [Zenject.Inject]private readonly MusicService _musicService;
        [Zenject.Inject]private readonly SfxService _sfxService;
        [Zenject.Inject(Id = "reviveend")]private readonly AudioClip _reviveEndSound;

        public ChangeMusicOnGameoverSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.GameState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // hasGameState is checked because the component may have been removed before Execute
            // runs.
            return entity.hasGameState && entity.gameState.current == GameState.GameOver;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // SingleEntity requires exactly one entity in the batch; Entitas throws if there are
            // none or several.
            var metaEntity = entities.SingleEntity();

            // previous holds the state before GameOver, which decides which channel to silence.
            if (metaEntity.gameState.previous == GameState.Revive)
            {
                _musicService.TurnOffMusic(MusicMixerProperties.ClockMusicVolume);
                if (_musicService.IsEnabled)
                {
                    _sfxService.PlayClip(_reviveEndSound);
                }
            }

            else
            {
                _musicService.TurnOffMusic(MusicMixerProperties.IngameMusicVolume);
            }

            
            // This runs on both branches, so menu music always follows a game over.
            _musicService.TurnOnMusic(MusicMixerProperties.MenuMusicVolume);
        }
    }
}
