/*
 * Counts invincibility down by kills: each enemy newly marked Killed takes one from KillsLeft on
 * every active invincibility entity.
 */
using Entitas;

namespace Zalvevex.Effect.Invincibility
{
    /// <summary>
    /// Los kills de la invencibilidad decrecen con cada kill de enemigos y monstruos
    /// </summary>
    public class DecreaseKillsLeftSystem: ReactiveSystem<CoreEntity>
    {
        private Contexts _contexts;

        private IGroup<CoreEntity> _invincibilityEffects;
        
        public DecreaseKillsLeftSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
            
            _invincibilityEffects = _contexts.core.GetGroup(CoreMatcher.InvincibilityActive);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            // Fires only when an entity has both Enemy and Killed, so killed entities that are not
            // enemies do not count.
            return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Enemy, CoreMatcher.Killed));
        }

        protected override bool Filter(CoreEntity entity)
        {
            return true;
        }

        protected override void Execute(System.Collections.Generic.List<CoreEntity> entities)
        {
            // Kills made while no invincibility is active are ignored rather than stored.
            if (_invincibilityEffects.count <= 0) return;
            
            foreach (var k in entities)
            {
                //solo una inmortalidad a la vez
                foreach (var i in _invincibilityEffects)
                {
                    // One step per collected kill, so three enemies killed in one frame take 5
                    // down to 2. Each Replace lets the view and removal systems react.
                    i.ReplaceKillsLeft(i.killsLeft.value - 1);
                }
            }
            
        }
    }
}
