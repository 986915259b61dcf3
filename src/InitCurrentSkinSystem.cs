/*
 * At startup, picks the skin to equip and hands it to SkinsService.EquipSkin as a change request.
 * It uses the saved skin name if IsUnlocked accepts it, and otherwise the config default. Unlock
 * state comes from the meta entities that InitSkinsSystem creates, so this system must initialize
 * after it.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class InitCurrentSkinSystem : IInitializeSystem
    {
        [Inject] readonly IStorageService _storage;
        [Inject] readonly SkinsService _skinService;
        [Inject] readonly SkinListConfig _skinConfig;

        public InitCurrentSkinSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            InitCurrentSkin();
        }

        void InitCurrentSkin()
        {
            var newSkin = _skinConfig.defaultSkin;
            if (_storage.HasKey("tbs.meta.currentSkin"))
            {
                var skinName = _storage.GetString("tbs.meta.currentSkin");
                var savedSkin = _skinConfig.GetSkin(skinName);
                if (_skinService.IsUnlocked(savedSkin))
                {
                    newSkin = savedSkin;
                }
            }
            else
            {
                // On first launch, stores the default skin's name so the key exists next time.
                _storage.SetString("tbs.meta.currentSkin", newSkin.name);
            }

            _skinService.EquipSkin(newSkin);
        }
    }
}
