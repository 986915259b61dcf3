/*
 * Binds the inspector-assigned MaterialsSet and LevelsConfig, creates LevelsService eagerly, and
 * binds one RampTextureGenerator that Zenject constructs from LevelsConfig and Contexts.
 */
using Zenject;

namespace Zalvevex {
	public class LevelsInstaller : MonoInstaller {
		public LevelsConfig levelsConfig;
		public MaterialsSet materials;

		public override void InstallBindings() {
			Container.BindInstance(materials).AsSingle();
			
			Container.BindInstance(levelsConfig).AsSingle();
			Container.Bind<LevelsService>().AsSingle().NonLazy();

			Container.Bind<RampTextureGenerator>().AsSingle();
		}
	}
}
