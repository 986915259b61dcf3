/*
 * Data-less marker for trap entities in the tile and core contexts.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles, Core]
	public class TrapComponent : Entitas.IComponent { }
}
