/*
 * Zenject installer binding the PlayerConfig asset and a single PlayerService for injected fields.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Player/Installer")]
    public class PlayerInstaller : ScriptableObjectInstaller
    {
        public PlayerConfig playerConfig;

        public override void InstallBindings()
        {
            Container.BindInstance(playerConfig).AsSingle();
            Container.Bind<PlayerService>().AsSingle();
        }
    }
}
