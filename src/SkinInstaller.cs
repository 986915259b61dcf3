/*
 * Installer asset that sorts the skin list config by rarity, binds it and a single SkinsService,
 * and queues every listed skin asset for injection.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Skin/Installer")]
    public class SkinInstaller : ScriptableObjectInstaller
    {
        public SkinListConfig skinConfig;

        public override void InstallBindings()
        {
            skinConfig.SortSkinsByRarity();
            Container.BindInstance(skinConfig).AsSingle();

            Container.Bind<SkinsService>().AsSingle();
            
            foreach (PlayerSkin skin in skinConfig.skins)
            {
                Container.QueueForInject(skin);
            }
        }
    }
}
