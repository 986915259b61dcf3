/*
 * While invincibility is active, reflects damage aimed at the player back at its source by
 * swapping source and target, for damage types listed in InvincibilityConfig.ProtectsFrom. It
 * reacts to entities gaining or replacing Damage and skips damage already neutralized.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex.Effect.Invincibility
{
    public class CheckInvincibilitySystem:ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
        
        [Inject]
        private EffectsConfig _effectsConfig;

        public CheckInvincibilitySystem(Contexts contexts) : base(contexts.core)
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
            // Unlike the immortality check, the player target is tested later, inside
            // ModifyDamageEntity.
            if (!_contexts.core.isInvincibilityActive || !ValidDamageType(e.damageType))
            {
                return;
            }
            
            ModifyDamageEntity(e);
        }

        private void ModifyDamageEntity(CoreEntity e)
        {
            var s = e.damage.source;
            var t = e.damage.target;

            // Example: enemy A hits player P, so source A and target P become source P and target
            // A. The fields change in place rather than through Replace, so the Damage collector
            // does not fire again.
            if (t is CoreEntity && (t as CoreEntity).isPlayer)
            {
                e.damage.source = t;
                e.damage.target = s;
            }
        }

        private bool ValidDamageType(DamageTypeComponent damageTypeComponent)
        {
            return damageTypeComponent != null &&  _effectsConfig.InvincibilityConfig.ProtectsFrom.Contains(damageTypeComponent.value);
        }
    }
}
