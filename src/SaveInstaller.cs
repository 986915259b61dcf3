/*
 * Binds SaveService as one shared instance in the Zenject container.
 */
using Zenject;

namespace Zalvevex
{
    public class SaveInstaller : Installer<SaveInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<SaveService>().AsSingle();
        }
    }
}
