/*
 * Reports neutralized hits to the UI. For each new damage entity that is neutralized and has a
 * damage type, it finds the damage source's position. It then calls DamageNeutralized with the
 * type and position on every NeutralizeDamageView in the UI context. ApplyDamageSystem skips these
 * same neutralized entities, so no Killed follows from them.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class NeutralizeDamageSystem : ReactiveSystem<CoreEntity>
    {
        private readonly IGroup<UiEntity> _damageNeutralizeViews;
        
        public NeutralizeDamageSystem(Contexts contexts) : base(contexts.core)
        {
            _damageNeutralizeViews = contexts.ui.GetGroup(UiMatcher.NeutralizeDamageView);
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(CoreMatcher.Damage);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasDamage && entity.isDamageNeutralized && entity.hasDamageType;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            foreach (CoreEntity e in entities)
            {
                UpdateViews(e);
            }
        }

        private void UpdateViews(CoreEntity e)
        {
            Vector3 position = DeterminePosition(e);

            // Zero doubles as "no position". A source that is neither a core nor a tile entity is
            // skipped, and so is a source standing exactly at the origin.
            if (position == Vector3.zero)
            {
                return;
            }
            foreach (UiEntity v in _damageNeutralizeViews)
            {
                v.neutralizeDamageView.instance.DamageNeutralized(e.damageType.value, position);
            }
        }

        private Vector3 DeterminePosition(CoreEntity e)
        {
            Vector3 toReturn = Vector3.zero;

            // The source may be a core or a tile entity. Either one must carry a position
            // component, or reading its value fails.
            if (e.damage.source is CoreEntity)
            {
                toReturn = (e.damage.source as CoreEntity).position.value;
            }
            else if (e.damage.source is TilesEntity)
            {
                toReturn = (e.damage.source as TilesEntity).position.value;
            }
            
            return toReturn;
        }
    }
}
