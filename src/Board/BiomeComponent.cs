/*
 * Single component that holds the current biome, registered as unique in both the tiles and meta
 * contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board
{
	[Tiles, Meta, Unique]
	public class BiomeComponent : IComponent
	{
		public Biome value;
	}
}
