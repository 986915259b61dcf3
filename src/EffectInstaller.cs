/*
 * Binds PickupPositionIndex and EffectService as singletons, along with the assigned EffectsConfig
 * instance that CheckExtraLifesSystem injects.
 */
using Zalvevex.Effect;
using Zalvevex.Effect.Pickup;
using Zenject;
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Effect installer")]
    public class EffectInstaller : ScriptableObjectInstaller
    {
        public EffectsConfig effectsConfig;
        public override void InstallBindings()
        {
            Container.Bind<PickupPositionIndex>().AsSingle();
            Container.Bind<EffectService>().AsSingle();
            Container.BindInstance(effectsConfig);
        }
    }
}
