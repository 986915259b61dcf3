/*
 * Creates one meta entity per configured skin at startup and restores its unlocked and seen state
 * from storage. For skins that are still locked, it subscribes their unlock condition so that
 * SkinsService.UnlockSkin runs on this entity when the condition fires.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class InitSkinsSystem : IInitializeSystem
    {
        readonly Contexts _contexts;
        [Inject] readonly IStorageService _storage;
        [Inject] readonly SkinListConfig _skinConfig;
        [Inject] readonly SkinsService _skinsService;

        public InitSkinsSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            InitSkins();
        }

        void InitSkins()
        {
            foreach (var skin in _skinConfig.skins)
            {
                LoadSkin(skin);
            }
        }

        private void LoadSkin(PlayerSkin skin)
        {
            var e = _contexts.meta.CreateEntity();
            e.AddSkin(skin);

            // Missing keys default to unlocked and seen only for the default skin. For example, a
            // skin stored as unlocked but with no seen key starts as NotSeen.
            e.isUnlocked = _storage.GetBool($"tbs.skins.{skin.name}_unlocked", skin == _skinConfig.defaultSkin);
            e.isNotSeen = e.isUnlocked && !_storage.GetBool($"tbs.skins.{skin.name}_seen", skin == _skinConfig.defaultSkin);

            if (skin.unlockedOn != null && !e.isUnlocked)
            {
                skin.unlockedOn.Subscribe(() => { _skinsService.UnlockSkin(e); });
            }
        }
    }
}
