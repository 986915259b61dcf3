/*
 * On entering pre-gameplay, starts the current biome's ambient clip as a loop through SfxService,
 * but only if the biome has one.
 */
using Zenject;
using Zalvevex.Board;

namespace Zalvevex.Sound
{
    public class StartAmbientSystem : EnterGameStateSystem
    {
        [Inject]
        readonly BiomeService _biomeService;
        [Inject]
        readonly SfxService _sfxService;

        public StartAmbientSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
            _contexts = contexts;
        }

		protected override void OnEnter(GameState previous)
		{
            var clip = _biomeService.Get().Sounds.ambient;
            if (clip != null)
            {
                _sfxService.PlayBiomeAmbient(clip);
            }
		}
	}
}
