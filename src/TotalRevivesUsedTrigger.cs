/*
 * Trigger asset that fires when the lifetime count of confirmed revives is at or above its
 * threshold. It listens for changes to that meta stat from injection onward and reads the current
 * value from the one entity holding it.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Triggers/TotalRevivesUsedTrigger")]
    public class TotalRevivesUsedTrigger : ProgressionTrigger, ITotalRevivesUsedListener
    {
        private IGroup<MetaEntity> _statsGroup;

        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddTotalRevivesUsedListener(this);
            _statsGroup = contexts.meta.GetGroup(MetaMatcher.TotalRevivesUsed);
        }
        
        public void OnTotalRevivesUsed(MetaEntity entity, int value)
        {
            TryNotify(value);
        }

        public override float GetCurrentValue() => _statsGroup.GetSingleEntity().totalRevivesUsed.value;
    }
}
