/*
 * On entering game over, flags every running biome sound timer for destruction.
 * PlayNextSoundSystem sees that flag and does not re-arm the timer.
 */
using Zenject;
using Entitas;

namespace Zalvevex.Sound
{
    public class StopPlayingSoundsSystem : EnterGameStateSystem
    {
        [Inject]
        readonly SfxService _sfxService;
        IGroup<CoreEntity> _timersGroup;

        public StopPlayingSoundsSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
            _contexts = contexts;
            // The group holds only entities with both Timer and BiomeSoundTimer, so other timers
            // are left alone.
            _timersGroup = _contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Timer, CoreMatcher.BiomeSoundTimer));
        }

		protected override void OnEnter(GameState previous)
		{
            foreach(CoreEntity timerEntity in _timersGroup)
            {
                timerEntity.flagDestroy = true;
            }
		}
	}
}
