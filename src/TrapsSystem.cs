/*
 * Runs trap systems in order: behaviour lookup first, then remote, projectile and cycle traps,
 * then colour alignment.
 */
namespace Zalvevex {
	using Zalvevex.Traps;

	public class TrapsSystem : InjectableFeature {
		public TrapsSystem(Contexts contexts) : base() {
			Add(new AddTrapBehaviourSystem(contexts));
			Add(new RemoteTrapSystem(contexts));
			Add(new ProjectileTrapSystem(contexts));
			Add(new CycleTrapSystem(contexts));
			Add(new AddColorAlignmentSystem(contexts));
		}
	}
}
