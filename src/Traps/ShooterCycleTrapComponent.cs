/*
 * Data-less marker components, one for tile entities and one for core entities.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles]
	public class ShooterCycleTrapComponent : Entitas.IComponent { }

	[Core]
	public class ShooterCycleTrapProjectileComponent : Entitas.IComponent { }
}
