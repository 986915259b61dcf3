/*
 * Base for systems that apply a picked-up effect: a subclass fixes T to one Pickup config type and
 * implements SetEffect. It reacts to pickup entities gaining Picked and keeps those whose config
 * is a T. It passes that config and the picking entity to SetEffect, then calls UpdateView on each
 * entity matched by the optional view matcher.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Effect.Pickup
{
    /// <summary>
    /// Detecta si un pickup se ha recogido para aplicarle un efecto al jugador
    /// </summary>
    public abstract class ApplyPickupEffectSystem<T>: ReactiveSystem<CoreEntity> where T : Pickup
    {
        protected readonly Contexts _contexts;
        
        private readonly IGroup<CoreEntity> _views;

        public ApplyPickupEffectSystem(Contexts contexts, IMatcher<CoreEntity> viewMatcher = null
        ) : base(contexts.core)
        {
            _contexts = contexts;
            // Without a view matcher no group is created, and SetViews then does nothing.
            if (viewMatcher != null)
            {
                _views = contexts.core.GetGroup(viewMatcher);
            }
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Pickup, CoreMatcher.Picked));
        }

        protected override bool Filter(CoreEntity entity)
        {
            // The is T test lets several subclasses share one trigger, with each handling only its
            // own config type.
            return entity.isPickup && entity.hasPicked && entity.hasPickupConfig && entity.pickupConfig.configObject is T;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                Pickup pickupConfig = e.pickupConfig.configObject;

                SetEffect((T)pickupConfig, e.picked.owner);

                SetViews(pickupConfig);
            }
        }

        private void SetViews(Pickup pickupConfig)
        {
            if (_views == null) return;
            
            foreach (var view in _views)
            {
                UpdateView(view, pickupConfig);
            }
        }

        protected abstract void SetEffect(Pickup pickupConfig, CoreEntity newOwner);
        
        protected virtual void UpdateView(CoreEntity view, Pickup pickupConfig)
        {
        }
    }
}
