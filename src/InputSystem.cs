/*
 * Groups the input systems in run order. The queue is created first, then inputs are reset and
 * blocked. Taps are enqueued, consumed and used to rotate the player before ClearTapSystem
 * destroys them. The timed block is lifted last.
 */
using Zalvevex.GameInput;

namespace Zalvevex {
	public class InputSystem : InjectableFeature {
		public InputSystem (Contexts contexts) {
			Add(new InitQueueSystem(contexts));
			Add(new ResetInputsSystem(contexts, GameState.PreGameplay));
			Add(new ResetInputsSystem(contexts, GameState.Revive));
			Add(new AddInputBlockSystem(contexts));
			Add(new AddDirectionChangeSystem(contexts));
			Add(new ConsumeNewInputSystem(contexts));
			Add(new ConsumeBufferedInputSystem(contexts));
			Add(new RotateOnInputSystem(contexts));
			Add(new ClearTapSystem(contexts));
			Add(new ResetInputBlockSystem(contexts));
		}
	}
}
