/*
 * Pairs an enemy's actor with the other actor it collided with.
 */
using Entitas;

namespace Zalvevex.Combat {
	public class EnemyCollisionComponent : IComponent {
		public IActor enemyActor;
		public IActor otherActor;
	}
}
