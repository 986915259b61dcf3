/*
 * Reacts when a meta entity's ReviveState changes to WaitingForInput. It turns off the clock music
 * channel and, if music is enabled, plays the revive-end clip.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Sound
{
    public class ChangeMusicAfterReviveSystem : ReactiveSystem<MetaEntity>
    {
        [Zenject.Inject]private readonly MusicService _musicService;
        [Zenject.Inject]private readonly SfxService _sfxService;
        [Zenject.Inject(Id = "reviveend")]private readonly AudioClip _reviveEndSound;


        public ChangeMusicAfterReviveSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // The collector gathers entities whose ReviveState was added or replaced since the
            // last run.
            return context.CreateCollector(MetaMatcher.ReviveState);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // By the time Execute runs the component may be gone or changed, so the filter
            // re-checks that it is present and set to WaitingForInput.
            return entity.hasReviveState && entity.reviveState.current == Zalvevex.Revive.ReviveState.WaitingForInput;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Runs once per batch, however many entities matched.
            _musicService.TurnOffMusic(MusicMixerProperties.ClockMusicVolume);

            if (_musicService.IsEnabled)
            {
                _sfxService.PlayClip(_reviveEndSound);
            }
        }
    }
}
