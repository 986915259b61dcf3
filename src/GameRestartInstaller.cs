/*
 * Binds GameRestartService to itself as one shared instance for Zenject injection.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class GameRestartInstaller : Installer<GameRestartInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<GameRestartService>()
                .AsSingle();
        }
    }
}
