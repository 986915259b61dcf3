/*
 * Zenject ScriptableObject installer for the game. It binds the shared Entitas Contexts instance
 * first and then passes the same container to each feature's static Install call in turn.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Game Installer")]
    public class GameInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            // Binding the shared instance means the Contexts injected elsewhere, such as into
            // GameController, is this same object.
            Container.BindInstance(Contexts.sharedInstance);
            InstallFeatures();
        }

        private void InstallFeatures()
        {
            GameStateInstaller.Install(Container);
            GameRestartInstaller.Install(Container);
            SaveInstaller.Install(Container);
            ComponentCacheInstaller.Install(Container);
            ActorInstaller.Install(Container);
            TweenInstaller.Install(Container);
            ScrolledListInstaller.Install(Container);
            AnalyticsInstaller.Install(Container);
            InputInstaller.Install(Container);
        }
    }
}
