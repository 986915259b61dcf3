/*
 * Keeps the biome background sounds going. Each time a biome sound timer loses its Timer
 * component, it plays a weighted random clip of the current biome and re-arms the timer with a new
 * random interval.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Zenject;
using Zalvevex.Board;

namespace Zalvevex.Sound
{
    public class PlayNextSoundSystem : ReactiveSystem<CoreEntity>
    {
        [Inject]
        readonly SfxService _sfxService;
        [Inject]
        readonly BiomeService _biomeService;
        private Contexts _contexts;

		public PlayNextSoundSystem(Contexts contexts) : base(contexts.core)
		{
            _contexts = contexts;
        }

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
            // Collects entities whose Timer was removed; the filter then keeps only biome sound
            // timers.
            return context.CreateCollector(CoreMatcher.Timer.Removed());
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isBiomeSoundTimer;
		}

		protected override void Execute(List<CoreEntity> entities)
		{
            // Only the first collected timer is handled per execution.
            CoreEntity entity = entities[0];

            //if player was killed(game over) we don't want to repeat the timer, or there is some other timer already running
            if (entity.flagDestroy || entity.hasTimer)
            {
                return;
            }

            float nextInterval = _biomeService.Get().Sounds.DrawNextInterval();
            AudioClip clip = _biomeService.Get().Sounds.DrawNextClip();
            CoreEntity timerEntity = GetOrCreateTimerEntity(entity);

            // With no background clips the timer is not re-armed, so background sounds stop until
            // the next pre-gameplay start creates a new timer.
            if(clip != null)
            {
                _sfxService.PlayClip(clip);
                // On a reused entity the BiomeSoundTimer flag is already set; on a newly created
                // one it must be set here for the filter to accept it later.
                timerEntity.AddTimer(nextInterval);
                timerEntity.isBiomeSoundTimer = true;
            }
		}

		CoreEntity GetOrCreateTimerEntity(CoreEntity en)
		{
            if(en.flagDestroy)
            {
                return _contexts.core.CreateEntity();
            }

			return en;
		}
	}
}
