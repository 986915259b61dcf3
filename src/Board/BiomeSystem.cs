/*
 * Feature that groups the system assigning the current biome to new tiles.
 */
using Entitas;

namespace Zalvevex.Board
{
	public class BiomeSystem : InjectableFeature
	{
		public BiomeSystem(Contexts contexts)
		{
			Add(new SetTileBiomeSystem(contexts));
		}
	}
}
