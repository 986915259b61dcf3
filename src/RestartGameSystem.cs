/*
 * Calls GameRestartService.RestartNow, notifying every IGameRestart component, whenever the meta
 * cloud-save-sync-completed flag is set. The filter passes only entities whose flag is still set
 * when the system executes.
 */
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class RestartGameSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly GameRestartService _gameRestart;
        
        public RestartGameSystem(Contexts contexts) : base(contexts.meta) { }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.CloudSaveSyncCompleted);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.flagCloudSaveSyncCompleted;
        }

        protected override void Execute(System.Collections.Generic.List<MetaEntity> entities)
        {
            _gameRestart.RestartNow();
        }
    }
}
