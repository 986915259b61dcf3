/*
 * Tile component referencing the switch tile asset that created the entity.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles]
	public class SwitchTileComponent : Entitas.IComponent {
		public SwitchTile instance;
	}
}
