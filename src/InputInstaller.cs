/*
 * Binds one shared ConsumeInputService for both consume systems.
 */
using Zenject;

namespace Zalvevex {
	public class InputInstaller : Installer<InputInstaller> {
		public override void InstallBindings() {
			Container.Bind<ConsumeInputService>().AsSingle();
		}
	}
}
