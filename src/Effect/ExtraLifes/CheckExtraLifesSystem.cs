/*
 * Spends an extra life to cancel a hit. It reacts when Damage is added to a core entity that also
 * has a damage type and is not yet neutralized. The target must be a core entity, and the damage
 * type must be listed in ExtraLifeConfig.ProtectsFrom. If the target has at least one extra life,
 * the system takes one away, flags the damage entity as neutralized and requests one second of
 * immortality. The resulting ExtraLifes change is later reported by
 * NotifyExtraLifesChangeListenersSystem.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex.Effect.ExtraLifes
{
    public class CheckExtraLifesSystem : ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;

        [Inject] private EffectsConfig _effectsConfig;
        
        public CheckExtraLifesSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.Damage); 
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasDamage && entity.hasDamageType && !entity.isDamageNeutralized;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (var entity in entities)
            {
                ProcessDamage(entity);
            }
        }

        private void ProcessDamage(CoreEntity e)
        {
            if (!ValidDamageTarget(e.damage) || !ValidDamageType(e.damageType))
            {
                return;
            }

            var target = (CoreEntity) e.damage.target;

            if (NoExtraLife(target))
            {
                return;
            }
            
            // Example: a target with 2 extra lives hit by a listed type ends with 1, the damage
            // entity is marked neutralized, and a 1-second immortality request is queued.
            RemoveLife(target);
            // With this flag set, Filter skips this damage entity if its Damage component is added
            // again.
            ModifyDamageEntity(e);
            _contexts.requests.CreateEntity().AddImmortalityRequest(1f);
        }

        private void ModifyDamageEntity(CoreEntity e)
        {
            e.isDamageNeutralized = true;
        }

        /// <summary>
        /// A missing ExtraLifes component counts as zero, so RemoveLife is only reached when the
        /// component exists.
        /// </summary>
        private static bool NoExtraLife(CoreEntity target)
        {
            var amount = target.hasExtraLifes ? target.extraLifes.amount : 0;
            return amount <= 0;
        }

        private void RemoveLife(CoreEntity target)
        {
            // When the last life is used, the component stays in place with amount 0.
            target.ReplaceExtraLifes(target.extraLifes.amount - 1);
        }

        private bool ValidDamageTarget(DamageComponent damage)
        {
            return damage.target != null && damage.target is CoreEntity;
        }

        private bool ValidDamageType(DamageTypeComponent damageTypeComponent)
        {
            // Damage types not listed in ProtectsFrom pass through without spending a life.
            return damageTypeComponent != null &&
                   _effectsConfig.ExtraLifeConfig.ProtectsFrom.Contains(damageTypeComponent.value);
        }
    }
}
