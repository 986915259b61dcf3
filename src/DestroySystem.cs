/*
 * Destroys entities that receive the Destroy flag, with one reactive system each for the core,
 * tiles, meta, requests and tween contexts. GenericDestroySystem gets its collector through the
 * base constructor, so GetTrigger is never called and throws if it is. Filter checks the flag
 * again before destroying.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    public class DestroySystem : Feature
    {
        public DestroySystem(Contexts contexts)
        {
            Add(new GenericDestroySystem<CoreEntity>(contexts.core, CoreComponentsLookup.Destroy));
            Add(new GenericDestroySystem<TilesEntity>(contexts.tiles, TilesComponentsLookup.Destroy));
            Add(new GenericDestroySystem<MetaEntity>(contexts.meta, MetaComponentsLookup.Destroy));
            Add(new GenericDestroySystem<RequestsEntity>(contexts.requests, RequestsComponentsLookup.Destroy));
            Add(new GenericDestroySystem<TweenEntity>(contexts.tween, TweenComponentsLookup.Destroy));
        }
    }
    
    public class GenericDestroySystem<TEntity>: ReactiveSystem<TEntity> where TEntity : Entity
    {
        private readonly int _componentId;
        private IMatcher<TEntity> _matcher;

        /// <summary>
        /// Passing the collector to the base constructor skips GetTrigger; the collector reacts
        /// when the component is added.
        /// </summary>
        public GenericDestroySystem(Context<TEntity> context, int componentId) : base(context.CreateCollector(Matcher<TEntity>.AllOf(componentId)))
        {
            _componentId = componentId;
            _matcher = Matcher<TEntity>.AllOf(_componentId);
        }

        protected override ICollector<TEntity> GetTrigger(IContext<TEntity> context)
        {
            // Reaching this means the other base constructor was used.
            throw new Exception("this should not be called");
        }

        protected override bool Filter(TEntity entity)
        {
            // Entities whose Destroy component was removed again before execution are kept alive.
            return _matcher.Matches(entity);
        }

        protected override void Execute(List<TEntity> entities)
        {
            foreach (var e in entities)
            {
                e.Destroy();
            }
        }
    }
}
