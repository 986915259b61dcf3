/*
 * Tile component carrying a trap's requested deadly state, written by SwitchCollisionSystem.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles]
	public class RequestTrapStateChange : Entitas.IComponent {
		public bool newTrapState;
	}
}
