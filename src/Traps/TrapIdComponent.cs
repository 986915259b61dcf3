/*
 * Integer id linking traps to switches in the tile and core contexts.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles, Core]
	public class TrapIdComponent : Entitas.IComponent {
		public int value;
	}
}
