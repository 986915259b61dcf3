/*
 * Zenject installer asset that binds the assigned ScoreConfig and a single shared RoundService for
 * injection into the round and score systems.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Installers/RoundInstaller")]
    public class RoundInstaller : ScriptableObjectInstaller
    {
        public ScoreConfig scoreConfig;

        public override void InstallBindings()
        {
            Container.BindInstance(scoreConfig).AsSingle();
            Container.Bind<RoundService>().AsSingle();
        }
    }
}
