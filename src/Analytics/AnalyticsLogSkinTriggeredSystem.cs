/*
 * Logs an analytics event when a meta skin entity is both unlocked and not yet seen, which is the
 * state SkinsService.UnlockSkin sets. The collector fires when either flag is added. Filter keeps
 * only entities that hold both flags, and Execute sends one event per entity.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;
using Object = UnityEngine.Object;

namespace Zalvevex.Analytics
{
    public class AnalyticsLogSkinTriggeredSystem : ReactiveSystem<MetaEntity>
    {
        Contexts _contexts;
        [Inject] readonly IStorageService _storageService;
        [Inject] readonly AnalyticsService _analyticsService;

        public AnalyticsLogSkinTriggeredSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.Unlocked.Added(), MetaMatcher.NotSeen.Added());
        }

        /// <summary>
        /// Execute runs some time after the flags change, so a skin marked seen in the meantime is
        /// dropped here.
        /// </summary>
        protected override bool Filter(MetaEntity entity)
        {
            return entity.isUnlocked && entity.isNotSeen;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The install date is the value SaveInstallationDateSystem stores. The hours are
                // fractional and use local time, so an install 36.5 hours ago gives 36.5.
                var parameters = new Dictionary<string, object> {
                    {"skin_id", entity.skin.config.name},
                    {"condition", entity.skin.config.unlockedOn.name},
                    {"in_sessions", _storageService.GetInt("tbs.sessionsCount")},
                    {"hours_since_install", (DateTime.Now - _storageService.GetDate("tbs.installDate")).TotalHours}
                };

                _analyticsService.LogEvent("skin_condidtion_met", parameters);
            }
        }
    }
}
