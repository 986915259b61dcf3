/*
 * Core component linking the entity dealing damage to its target.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Combat {
	[Core]
	public class DamageComponent : IComponent {
		public IEntity source;
		public IEntity target;
	}
}
