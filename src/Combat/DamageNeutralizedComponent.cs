/*
 * Data-less core component used purely as a marker flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Combat {
	[Core]
	public class DamageNeutralizedComponent : IComponent {}
}
