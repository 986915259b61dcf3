/*
 * Binds TweenService as one shared instance in the Zenject container.
 */
using Zalvevex.Tween;
using Zenject;

namespace Zalvevex
{
    public class TweenInstaller : Installer<TweenInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<TweenService>().AsSingle();
        }
    }
}
