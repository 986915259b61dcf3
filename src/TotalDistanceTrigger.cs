/*
 * Trigger asset for the lifetime distance total. On injection it adds a meta listener entity and
 * caches the group of the stat entity. Each change calls TryNotify, which notifies once the total
 * is at or above the threshold; GetCurrentValue reads the stat on demand.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Triggers/TotalDistanceTrigger")]
    public class TotalDistanceTrigger : ProgressionTrigger, ITotalDistancePassedListener
    {
        private IGroup<MetaEntity> _statsGroup;

        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddTotalDistancePassedListener(this);
            _statsGroup = contexts.meta.GetGroup(MetaMatcher.TotalDistancePassed);
        }
        
        public void OnTotalDistancePassed(MetaEntity entity, int value)
        {
            TryNotify(value);
        }

        public override float GetCurrentValue() => _statsGroup.GetSingleEntity().totalDistancePassed.value;
    }
}
