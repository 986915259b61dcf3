/*
 * Zenject installer that binds the board services as singletons and exposes the config assets and
 * the biome list for injection.
 */
using System.Collections.Generic;
using Zalvevex.Traps;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	[CreateAssetMenu(menuName = "Config/Tiles Installer")]
	public class BoardInstaller : ScriptableObjectInstaller
	{
		public List<Biome> biomes;
		public BoardConfig boardConfig;
		public TileAnimationParams tileAnimationParams;
		public BaseTerrainGenerator defaultTerrainGenerator;

		public override void InstallBindings()
		{
			Container.Bind<BoardService>().AsSingle();
			Container.Bind<BiomeService>().AsSingle();
			Container.Bind<TilePositionIndex>().AsSingle();
			Container.Bind<TilesetSpawnService>().AsSingle();
			Container.Bind<CycleTrapService>().AsSingle();
			Container.Bind<ProjectileTrapService>().AsSingle();
			Container.BindInstance(defaultTerrainGenerator).AsSingle();
			Container.BindInstance(boardConfig);
			Container.BindInstance(tileAnimationParams);
			Container.Bind<TilesetAccessiblityCache>().AsSingle();
			// BiomeService receives this list through its injected List<Biome> field, so the first
			// entry becomes the default biome.
			Container.BindInstance(biomes);
		}
	}
}
