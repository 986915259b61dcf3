/*
 * Tile component referencing the trap tile asset that created the entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles]
	public class TrapTileComponent : IComponent {
		public TrapTile instance;
	}
}
