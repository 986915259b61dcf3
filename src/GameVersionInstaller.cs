using Zalvevex.GameVersion;
using UnityEngine;
using Zenject;

namespace Zalvevex {
    [CreateAssetMenu(menuName = "Installers/GameVersion")]
    public class GameVersionInstaller : ScriptableObjectInstaller {
        public override void InstallBindings() {
#if UNITY_ANDROID 
            Container.Bind<GameVersionService>()
                     .To<AndroidGameVersionService>()
                     .AsSingle()
                     .NonLazy();
            Container.Bind<IForceUpdatePopup>()
                     .To<AndroidForceUpdatePopup>()
                     .AsSingle()
                     .NonLazy();
#elif UNITY_IOS
            Container.Bind<GameVersionService>()
                     .To<iOSGameVersionService>()
                     .AsSingle()
                     .NonLazy();
            Container.Bind<IForceUpdatePopup>()
                     .To<iOSForceUpdatePopup>()
                     .AsSingle()
                     .NonLazy();
#endif
        }
    }
}
