/*
 * Base for reactive systems that handle one-shot request entities. The collector fires when the
 * given request component is added, and Filter delegates to the supplied function. Execute first
 * lets the subclass consume the whole batch, then marks each request through FlagRequest. Because
 * the collector is passed to the base constructor, GetTrigger is never used.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Effect
{
    public abstract class ConsumeRequestSystem<TEntity> : ReactiveSystem<TEntity> where TEntity : class, IEntity
    {
        private readonly IMatcher<TEntity> _matcher;
        private Func<TEntity, bool> _filterFunc;

        protected abstract void ConsumeRequests(List<TEntity> entities);

        protected abstract void FlagRequest(TEntity e);
        
        public ConsumeRequestSystem(Context<TEntity> context, int requestComponentId, Func<TEntity, bool> filterFunc) : base(context.CreateCollector(Matcher<TEntity>.AllOf(requestComponentId)))
        {
            _filterFunc = filterFunc;
        }

        protected override ICollector<TEntity> GetTrigger(IContext<TEntity> context)
        {
            throw new Exception("This should not be called");
        }

        protected override bool Filter(TEntity entity)
        {
            return _filterFunc(entity);
        }

        protected override void Execute(List<TEntity> entities)
        {
            ConsumeRequests(entities);
            // Marking happens after consuming, so every request in the batch is applied before any
            // is flagged, for example for destruction.
            ClearRequests(entities);
        }

        /// <summary>
        /// Virtual so subclasses can clear requests in another way than one FlagRequest call per
        /// entity.
        /// </summary>
        protected virtual void ClearRequests(List<TEntity> requestEntities)
        {
            foreach (var e in requestEntities)
            {
                FlagRequest(e);
            }
        }
    }
}
