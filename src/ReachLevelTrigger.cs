/*
 * Fires when the meta level changes to a value at or above the threshold; the level config passed
 * with the change is not used. GetCurrentValue reads the level from the meta group of entities
 * holding it.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Triggers/Level Trigger")]
    public class ReachLevelTrigger : ProgressionTrigger, ILevelChangedListener
    {
        private IGroup<MetaEntity> _statsGroup;

        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddLevelChangedListener(this);
            _statsGroup = contexts.meta.GetGroup(MetaMatcher.Level);
        }
        
        public void LevelChanged(int newLevel, CurrentLevelConfig config)
        {
            TryNotify(newLevel);
        }

        public override float GetCurrentValue() => _statsGroup.GetSingleEntity().level.value;
    }
}
