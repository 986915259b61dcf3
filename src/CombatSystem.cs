/*
 * Top-level combat feature running core combat, combat UI and moving-enemy systems in that order.
 */
namespace Zalvevex {
	using Zalvevex.Combat;

	public class CombatSystem : InjectableFeature {
		public CombatSystem(Contexts contexts) : base() {
			Add(new CombatCoreSystem(contexts));
			Add(new CombatUISystem(contexts));
			Add(new MovingEnemySystem(contexts));
		}
	}
}
