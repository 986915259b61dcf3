/*
 * Trigger asset for the best score. Unlike the other triggers, its listener entity is created in
 * the ui context, while GetCurrentValue reads the score from the meta context's best-score group.
 * It notifies when a changed score is at or above the threshold.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Triggers/Highscore Trigger")]
    public class HighscoreTrigger : ProgressionTrigger,
        IBestScoreListener
    {
        private IGroup<MetaEntity> _statsGroup;
        
        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.ui.CreateEntity().AddBestScoreListener(this);
            _statsGroup = contexts.meta.GetGroup(MetaMatcher.BestScore);
        }

        public void BestScoreChanged(int newValue)
        {
            TryNotify(newValue);
        }

        public override float GetCurrentValue() => _statsGroup.GetSingleEntity().bestScore.value;
    }
}
