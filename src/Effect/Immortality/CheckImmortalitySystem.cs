/*
 * While immortality is active, marks damage aimed at the player as neutralized when its damage
 * type is in ImmortalityConfig.ProtectsFrom. It reacts to entities gaining or replacing Damage,
 * skips damage that is already neutralized, and changes nothing else on the damage entity.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex.Effect.Immortality
{
    public class CheckImmortalitySystem:ReactiveSystem<CoreEntity>
    {
        private readonly Contexts _contexts;
        
        [Inject]
        private EffectsConfig _effectsConfig;

        public CheckImmortalitySystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.Damage);
        }

        protected override bool Filter(CoreEntity entity)
        {
            // DamageType is required because ValidDamageType reads it, and damage that is already
            // neutralized is left alone.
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
            // Three gates run in order: the unique immortality flag, the configured damage type,
            // then a player target. Failing any of them leaves the damage untouched.
            if (!_contexts.core.isImmortalityActive || !ValidDamageType(e.damageType) || !TargetIsPlayer(e))
            {
                return;
            }
            
            ModifyDamageEntity(e);
        }

        private bool TargetIsPlayer(CoreEntity e)
        {
            // The null and type checks let a target that is not a core entity count as not-player
            // instead of failing on the cast.
            return e.damage.target != null && e.damage.target is CoreEntity && (e.damage.target as CoreEntity).isPlayer;
        }

        private void ModifyDamageEntity(CoreEntity e)
        {
            e.isDamageNeutralized = true;
        }

        private bool ValidDamageType(DamageTypeComponent damageTypeComponent)
        {
            return damageTypeComponent != null &&  _effectsConfig.ImmortalityConfig.ProtectsFrom.Contains(damageTypeComponent.value);
        }
    }
}
