/*
 * Fires when the lifetime count of enemies killed reaches the threshold. Injection registers a
 * listener in the meta context and caches the stat group. TotalEnemiesKilledSystem creates and
 * replaces the single entity that this trigger reads and is notified about.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Triggers/TotalEnemiesKilledTrigger")]
    public class TotalEnemiesKilledTrigger : ProgressionTrigger,
        ITotalEnemiesKilledListener
    {
        private IGroup<MetaEntity> _statsGroup;

        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddTotalEnemiesKilledListener(this);
            _statsGroup = contexts.meta.GetGroup(MetaMatcher.TotalEnemiesKilled);
        }
        
        public void OnTotalEnemiesKilled(MetaEntity entity, int value)
        {
            TryNotify(value);
        }

        public override float GetCurrentValue() => _statsGroup.GetSingleEntity().totalEnemiesKilled.value;
    }
}
