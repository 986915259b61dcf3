/*
 * Data-less core component used as an enemy marker flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Combat {
	[Core]
	public class EnemyComponent : IComponent {
	}
}
