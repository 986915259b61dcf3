/*
 * Shows the experience a round gained. At Awake it registers as a game-state listener on a new
 * meta entity and starts with an empty label.
 */
using Entitas;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.Round {
    public class RoundExperienceGainedLabel : MonoBehaviour, IGameStateListener {
        [Inject] protected readonly Contexts _contexts;
        TextMeshProUGUI _label;

        void Awake() {
            _label = GetComponentInChildren<TextMeshProUGUI>(true);
            MetaEntity e = _contexts.meta.CreateEntity();
            e.AddGameStateListener(this);
            UpdateExperienceGained(0);
        }

        public void UpdateExperienceGained(int expGained) {
            // Zero or negative values clear the text; for example, 0 gives an empty label and 15
            // gives "+15 exp gained!".
            _label.SetText(expGained > 0 ? "+{0} exp gained!" : string.Empty, expGained);
        }

        public void StateChanged(GameState prev, GameState current) {
            if (current != GameState.GameOver) return;
        }
    }
}
