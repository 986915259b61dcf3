/*
 * Top-level board feature. Its child features run in the order added: spawn conditions, the Perlin
 * seed, safe paths, biomes, tilesets, tiles and finally traps.
 */
using Zalvevex.Board;
using Entitas;
using Zalvevex.Traps;

namespace Zalvevex
{
	public class BoardSystem : InjectableFeature
	{
		public BoardSystem(Contexts contexts)
		{
			Add(new SpawnConditionSystem(contexts));
			Add(new PerlinSystem(contexts));
			Add(new SafePathSystem(contexts));
			Add(new BiomeSystem(contexts));
			Add(new TilesetSystem(contexts));
			Add(new TilesSystem(contexts));
			Add(new TrapsSystem(contexts));
		}
	}
}
