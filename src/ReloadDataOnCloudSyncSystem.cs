/*
 * Tells every registered storage reload listener that storage was reloaded once a cloud sync has
 * completed. It reacts to meta entities gaining the CloudSaveSyncCompleted flag, as created by
 * SaveService.SetCloudSaveComplete, and calls StorageReloaded on each entity in the
 * StoregeReloadListener group.
 */
using Entitas;
using System.Collections.Generic;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class ReloadDataOnCloudSyncSystem : ReactiveSystem<MetaEntity>
    {
        [Inject]
        private readonly GameRestartService _gameRestart;
        private IGroup<MetaEntity> _storageReloadListeners;

        public ReloadDataOnCloudSyncSystem(Contexts contexts) : base(contexts.meta)
        {
            _storageReloadListeners = contexts.meta.GetGroup(MetaMatcher.StoregeReloadListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context
                .CreateCollector(
                    MetaMatcher.CloudSaveSyncCompleted);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.flagCloudSaveSyncCompleted;
        }


        protected override void Execute(List<MetaEntity> entities)
        {
            // The collected entities are ignored: listeners are notified once per execution,
            // however many completion flags were collected.
            foreach (var e in _storageReloadListeners)
            {
                e.storegeReloadListener.listener.StorageReloaded();
            }
         
        }

    }
}
