/*
 * Links achievement triggers to the manager. Each configured achievement that has a trigger gets a
 * callback that requests completion under that achievement's id.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameCenter
{
    class ReportAchievementService
    {
        [Inject]
        private readonly AchievementConfig _achievementConfig;

        [Inject]
        private readonly GameCenterManager _gcManager;

        public void Init()
        {
            foreach (var kvp in _achievementConfig.achievementConfigMap)
            {
                if (kvp.Value.trigger != null)
                {
                    // Each loop iteration has its own kvp, so every callback keeps its own
                    // achievement key.
                    kvp.Value.trigger.Subscribe(() => OnTriggerHit(kvp.Key));
                }
            }
        }

        protected void OnTriggerHit(string achievementID)
        {
            _gcManager.RequestCompleteAchievement(achievementID);
        }
    }
}
