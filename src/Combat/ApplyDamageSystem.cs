/*
 * Turns damage entities into kills. When an entity gains Damage, a target that is a live
 * CoreEntity receives Killed carrying the damage type, or null if there is no type, unless the
 * damage is neutralized. The damage entity is then flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class ApplyDamageSystem : ReactiveSystem<CoreEntity>
    {
        public ApplyDamageSystem(Contexts contexts) : base(contexts.core)
        {
            
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.Damage);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasDamage && !entity.flagDestroy;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var e in entities)
            {
                if (e.hasDamage && e.damage.target != null && e.damage.target is CoreEntity 
                                && !e.isDamageNeutralized)
                {
                    CoreEntity target = (CoreEntity) e.damage.target;
                    
                    // The hasKilled check stops a second hit in the same batch from calling
                    // AddKilled again, which Entitas rejects with an exception. The first damage
                    // type wins.
                    if (target.isEnabled && !target.flagDestroy && !target.hasKilled)
                    {
                        target.AddKilled(e.hasDamageType ? e.damageType.value : null);
                    }
                    
                    e.flagDestroy = true;
                }
            }
        }
    }
}
