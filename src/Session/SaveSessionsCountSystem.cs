/*
 * Writes the session count back to storage whenever the unique SessionsCount component is added or
 * replaced, then raises the save-request flag on the meta context.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Session
{
    public class SaveSessionsCountSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] private readonly IStorageService _storageService;

        private Contexts _contexts;

        public SaveSessionsCountSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Replacing a component also fires the Added event in Entitas, so each increment, not
            // only the first assignment, is saved.
            return context.CreateCollector(MetaMatcher.SessionsCount);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasSessionsCount;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The value comes from the context's unique component, so one write covers the whole
            // batch.
            _storageService.SetInt("tbs.sessionsCount", _contexts.meta.sessionsCount.value);
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
