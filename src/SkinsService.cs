/*
 * Central access point for skin state kept as meta entities. Three live groups, built when Zenject
 * injects, answer counts and lookups. Unlocking and marking as seen flip flags that reactive
 * systems then persist and log, while equipping only queues a request that ChangeSkinSystem
 * applies later.
 */
using Entitas;
using Zalvevex.Combat;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class SkinsService
    {
        [Inject] readonly Contexts _contexts;
        [Inject] readonly LocalizationService _localizationService;

        IGroup<MetaEntity> _skinsGroup;
        IGroup<MetaEntity> _unlockedSkinsGroup;
        IGroup<MetaEntity> _notSeenSkinsGroup;

        /// <summary>
        /// Zenject runs inject methods after field injection, so _contexts is already set here.
        /// </summary>
        [Inject]
        void Inject(SkinListConfig skinConfig)
        {
            _skinsGroup = _contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Skin));
            _unlockedSkinsGroup = _contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Skin, MetaMatcher.Unlocked));
            // This group also requires Unlocked, so a locked skin never counts as not seen.
            _notSeenSkinsGroup =
                _contexts.meta.GetGroup(MetaMatcher.AllOf(MetaMatcher.Skin, MetaMatcher.Unlocked, MetaMatcher.NotSeen));
        }

        public void UnlockSkin(MetaEntity skinEntity)
        {
            // Both flags change together, so SaveNotSeenSystem stores seen as false and
            // AnalyticsLogSkinTriggeredSystem logs the unlock.
            skinEntity.isUnlocked = true;
            skinEntity.isNotSeen = true;
        }

        public void EquipSkin(PlayerSkin skin)
        {
            // Takes effect when ChangeSkinSystem next executes, so IsEquipped and GetEquiped still
            // return the old skin right after this call.
            _contexts.requests.CreateEntity().AddChangeSkinRequest(skin);
        }

        public void SetSkinAsSeen(MetaEntity skinEntity)
        {
            skinEntity.isNotSeen = false;
        }

        public int UnlockedSkinsCount()
        {
            return _unlockedSkinsGroup.count;
        }

        public int NotSeenSkinsCount()
        {
            return _notSeenSkinsGroup.count;
        }

        public int TotalSkinsCount()
        {
            return _skinsGroup.count;
        }

        public bool IsUnlocked(PlayerSkin skin)
        {
            foreach (var ent in _unlockedSkinsGroup)
            {
                // Matches by reference to the config asset, using a linear scan over the unlocked
                // skins.
                if (ent.skin.config == skin) return true;
            }

            return false;
        }

        public MetaEntity Skin2Entity(PlayerSkin skin)
        {
            foreach (var ent in _skinsGroup)
            {
                if (ent.skin.config == skin) return ent;
            }

            // No skin entity exists for this config.
            return null;
        }

        public bool IsEquipped(PlayerSkin skin)
        {
            var currentSkin = _contexts.core.playerEntity.currentEquippedSkin.value;
            return skin == currentSkin;
        }

        public PlayerSkin GetEquiped()
        {
            return _contexts.core.playerEntity.currentEquippedSkin.value;
        }

        public string GetLocalizedSkinName(PlayerSkin skin)
        {
            return _localizationService.GetLocalizedText(skin.name);
        }

        public string GetLocalizedDescription(PlayerSkin skin)
        {
            return _localizationService.GetLocalizedText(skin.name + "_desc");
        }

        public IGroup<MetaEntity> GetSkinsGroup()
        {
            return _skinsGroup;
        }
    }
}
