/*
 * Core component pairing a trigger's own actor with the entering actor.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board {
	[Core]
	public class CollisionComponent : IComponent {
		public IActor collidedObject;
		public IActor target;
	}
}
