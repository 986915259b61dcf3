/*
 * On entering pre-gameplay, creates the biome background sound timer entity with a random interval
 * from the current biome. PlayNextSoundSystem takes over each time that timer's Timer component is
 * removed.
 */
using UnityEngine;
using Zenject;
using Zalvevex.Board;

namespace Zalvevex.Sound
{
    public class PlayFirstSoundSystem : EnterGameStateSystem
    {
        [Inject]
        readonly BiomeService _biomeService;

        public PlayFirstSoundSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
            _contexts = contexts;
        }

		protected override void OnEnter(GameState previous)
		{
            float nextInterval = _biomeService.Get().Sounds.DrawNextInterval();
            CoreEntity timerEntity = _contexts.core.CreateEntity();
            timerEntity.AddTimer(nextInterval);
            timerEntity.isBiomeSoundTimer = true;
		}
	}
}
