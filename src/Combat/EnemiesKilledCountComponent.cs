/*
 * Core component holding an integer count of enemies killed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Combat {
	[Core]
	public class EnemiesKilledCountComponent : IComponent {
		public int value;
	}
}
