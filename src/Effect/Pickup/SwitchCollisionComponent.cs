/*
 * Core component naming the switch actor whose trigger was entered.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Effect.Pickup {
	[Core]
	public class SwitchCollisionComponent : Entitas.IComponent {
		public IActor switchActor;
	}
}
