/*
 * Shows the level-failed label with progress when a round is lost or the revive modal appears, and
 * hides it on a win. On injection it registers as both a revive-state listener and a round-result
 * listener, and it finds its text label among its children, including inactive ones.
 */
using TMPro;
using UnityEngine;
using Zalvevex.Round;
using Zalvevex.Revive;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class LevelFailedLabelBehaviour : MonoBehaviour, IRoundResultListener, IReviveStateListener
    {
        private TextMeshProUGUI _label;

        private const string MetersLeftLocCode = "remaining_distance_label";

        [Inject]
        private readonly Contexts _contexts;
        
        [Inject]
        private readonly LocalizationService _locService;

        [Inject]
        private void  Init(Contexts contexts)
        {
            contexts.meta.CreateEntity().AddReviveStateListener(this);
            contexts.meta.CreateEntity().AddRoundResultListener(this);

            _label = GetComponentInChildren<TextMeshProUGUI>(true);
        }

        private void Refresh(bool isWin)
        {
            gameObject.SetActive(!isWin);
            
            if (!isWin)
            {
                // The tiles context may add extra distance to the finish line, which raises the
                // target distance.
                var additionalDistanceModificator = 0;
                
                if (_contexts.tiles.hasEndingLineDistanceModificator)
                {
                    additionalDistanceModificator += _contexts.tiles.endingLineDistanceModificator.value;
                }
                
                float requiredDistance = _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.RequiredDistance + additionalDistanceModificator;
                float currentDistance = _contexts.meta.roundEntity.distance.value;

                // This gives the percentage of the target already covered: 160 against 300 plus a
                // 20 extension is 160 / 320 * 100 = 50.
                var metersLeft = (int)(currentDistance / requiredDistance * 100);
                
                
                // The localized text is used as a format string, with the value filled in.
                _label.SetText(_locService.GetLocalizedText(MetersLeftLocCode), metersLeft);
            }
        }

        public void OnReviveStateChanged(ReviveState reviveState)
        {
            // When the revive modal is shown, the label is refreshed with the same layout as a
            // loss.
            if (reviveState == ReviveState.ModalDisplayed)
            {
                Refresh(isWin: false);
            }
        }

        public void RoundResultAdded(bool isWin)
        {
            Refresh(isWin);
        }
    }
}
