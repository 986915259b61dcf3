/*
 * Tile component holding the ITrapBehaviour found on a trap's game object.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles]
	public class TrapBehaviourComponent : IComponent {
		public ITrapBehaviour instance;
	}
}
