/*
 * Shows the current score as plain text. On injection it registers as a current-score listener on
 * a new ui entity and writes each reported value into the label.
 */
using TMPro;
using Zalvevex;
using UnityEngine;
using Zenject;


namespace Zalvevex
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class ScoreLabelBehaviour : MonoBehaviour, ICurrentScoreListener
    {
        TextMeshProUGUI _label;

        [Inject]
        void Init(Contexts contexts)
        {
            contexts.ui.CreateEntity().AddCurrentScoreListener(this);
            _label = GetComponent<TextMeshProUGUI>();
        }

        public void CurrentScoreChanged(int newValue)
        {
            _label.SetText("{0}", newValue);
        }
    }
}
