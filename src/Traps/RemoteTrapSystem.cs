/*
 * Runs remote-trap systems in order: deadly-flag reset, behaviour sync, then switch handling.
 */
using Zalvevex.Traps.RemoteTrap;

namespace Zalvevex.Traps {
	public class RemoteTrapSystem : InjectableFeature {
		public RemoteTrapSystem(Contexts contexts) : base() {
			Add(new InitOnSpawnSystem(contexts));
			Add(new InitBehaviourOnSpawnSystem(contexts));
			Add(new SwitchCollisionSystem(contexts));
		}
	}
}
