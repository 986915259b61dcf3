/*
 * Damage type on core and tile entities; tile values affect projectile stopping.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Combat {
	[Core, Tiles]
	public class DamageTypeComponent : IComponent {
		public DamageType value;
	}
}
