/*
 * Registers the assigned FrenzyConfig asset as one shared instance, so the frenzy systems receive
 * it through injection.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Frenzy/Installer")]
    public class FrenzyInstaller : ScriptableObjectInstaller
    {
        public FrenzyConfig FrenzyConfig;
    
        public override void InstallBindings()
        {
            Container.BindInstance(FrenzyConfig).AsSingle();
        }
    }
}
