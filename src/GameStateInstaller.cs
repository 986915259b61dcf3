/*
 * Binds the game state and first run services as single shared instances, created when the
 * container starts rather than on first request.
 */
using Zalvevex.Common;
using Zenject;

namespace Zalvevex {
    public class GameStateInstaller : Installer<GameStateInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<GameStateService>()
                     .AsSingle()
                     .NonLazy();
            Container.Bind<FirstRunService>()
                     .AsSingle()
                     .NonLazy();
        }
    }
}
