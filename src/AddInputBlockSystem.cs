/*
 * On entering PreGameplay, creates one core entity flagged InputBlocked with a 0.7 timer, unless
 * such an entity already exists. TapButton and AddDirectionChangeSystem ignore taps while the
 * block exists, and ResetInputBlockSystem lifts it once the timer is removed.
 */
using Entitas;

namespace Zalvevex {
	public class AddInputBlockSystem : EnterGameStateSystem {
		private readonly IGroup<CoreEntity> _blocks;

		public AddInputBlockSystem(Contexts contexts) : base(contexts, GameState.PreGameplay) {
			_contexts = contexts;
			_blocks = _contexts.core.GetGroup(CoreMatcher.InputBlocked);
		}

		protected override void OnEnter(GameState previous) {
			if (IsInputBlocked())
				return;

			var entity = _contexts.core.CreateEntity();
			entity.AddTimer(0.7f);
			entity.isInputBlocked = true;
		}

		private bool IsInputBlocked() {
			return _blocks.count > 0;
		}
	}
}
