/*
 * Calls every PlayerDamagedListener view when a Damage component is added to a core entity whose
 * target is the player entity. Listener entities flagged with Destroy are left out of the group.
 * Listeners are called once per matching damage entity, so two hits on the player in one batch
 * notify them twice.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Combat
{
    public class NotifyPlayerDamagedListenersSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
        
        private readonly IGroup<CoreEntity> _views;
        
        public NotifyPlayerDamagedListenersSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
            
            _views = contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.PlayerDamagedListener).NoneOf(CoreMatcher.Destroy));
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Damage));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasDamage;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                // Compares by reference with the unique player entity; damage aimed at any other
                // entity is ignored.
                if (e.damage.target == _contexts.core.playerEntity)
                {
                    NotifyListeners();
                }
            }
        }

        private void NotifyListeners()
        {
            foreach (var e in _views)
            {
                e.playerDamagedListener.instance.OnPlayerDamaged();
            }
        }
    }
}
