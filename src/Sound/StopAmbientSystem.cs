/*
 * On entering game over, stops the biome ambient loop and clears the flag that would resume it
 * when effects are turned back on.
 */
using Zenject;

namespace Zalvevex.Sound
{
    public class StopAmbientSystem : EnterGameStateSystem
    {
        [Inject]
        readonly SfxService _sfxService;

        public StopAmbientSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
            _contexts = contexts;
        }

		protected override void OnEnter(GameState previous)
		{
            _sfxService.StopBiomeAmbient();
		}
	}
}
