/*
 * Trigger asset that fires when the consecutive-days stat reaches its threshold. On injection it
 * registers a meta listener entity for changes to that stat and caches the stat's group.
 * GetCurrentValue reads the single stat entity that ConsecutiveDaysSystem creates.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Triggers/ConsecutiveDaysTrigger")]
    public class ConsecutiveDaysTrigger : ProgressionTrigger, IConsecutiveDaysListener
    {
        private IGroup<MetaEntity> _statsGroup;

        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddConsecutiveDaysListener(this);
            _statsGroup = contexts.meta.GetGroup(MetaMatcher.ConsecutiveDays);
        }

        public void OnConsecutiveDays(MetaEntity entity, int value)
        {
            TryNotify(value);
        }

        public override float GetCurrentValue() => _statsGroup.GetSingleEntity().consecutiveDays.value;
    }
}
