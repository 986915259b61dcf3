/*
 * Zenject installer binding IPirateChecker to the PirateCheckerService instance assigned on this
 * component, as one shared instance.
 */
using Zenject;

namespace Zalvevex
{
    public class PirateCheckerInstaller : MonoInstaller
    {
        public PirateCheckerService pirateChecker;

        public override void InstallBindings()
        {
            Container.Bind<IPirateChecker>().FromInstance(pirateChecker).AsSingle();
        }
    }
}
