/*
 * Reacts when an entity holds both GameVersion and IsGameVersionSupported with the flag false. It
 * then shows a localized native dialog whose completion quits the app and opens the store listing.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameVersion {
    public class ShowOutdatedVersionPopupSystem : ReactiveSystem<MetaEntity> {
        [Inject]
        private readonly LocalizationService _localizationService;

        public ShowOutdatedVersionPopupSystem(Contexts contexts) : base(contexts.meta) { }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
            return context.CreateCollector(MetaMatcher.AllOf(MetaMatcher.GameVersion, MetaMatcher.IsGameVersionSupported));
        }

        protected override bool Filter(MetaEntity entity) {
            // The collector fires on any match regardless of the flag's value, so the value is
            // checked here, and a true flag passes nothing to Execute.
            return entity.hasGameVersion && entity.hasIsGameVersionSupported && !entity.isGameVersionSupported.value;
        }

        protected override void Execute(List<MetaEntity> entities) {
            // Only the first collected entity is used, since GameVersion is unique; that entity
            // must also hold NewestVersion.
            MetaEntity gameVersion  = entities[0];
            ShowVersionOutdatedPopup(gameVersion.gameVersion.value, gameVersion.newestVersion.value);
        }

        private void ShowVersionOutdatedPopup(string currentVersion, string supportedVersion) {
            // The handler is attached before the dialog is built and detaches itself in
            // OnUpdateClick, so it runs at most once per subscription.
            AndroidMessage.onMessagePopupComplete += OnUpdateClick;
            new NativeMessage(
                title: _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_TITLE"),
                message: _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_MESSAGE"),
                button1: _localizationService.GetLocalizedText("OUTDATED_VERSION_POPUP_BUTTON")
            );
        }

        private void OnUpdateClick(MessageState state) {
            Application.Quit();
            Application.OpenURL("market://details?id=" + Application.identifier);
            AndroidMessage.onMessagePopupComplete -= OnUpdateClick;
        }
    }
}
