/*
 * Shows the best score as plain text. On injection it registers itself as a best-score listener on
 * a new ui entity, and each reported value replaces the label's text.
 */
using TMPro;
using Zalvevex;
using UnityEngine;
using Zenject;


namespace Zalvevex
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class BestScoreLabelBehaviour : MonoBehaviour, IBestScoreListener
    {
        TextMeshProUGUI _label;


        [Inject]
        void Init(Contexts contexts)
        {
            contexts.ui.CreateEntity().AddBestScoreListener(this);
            _label = GetComponent<TextMeshProUGUI>();
        }

        public void BestScoreChanged(int newValue)
        {
            _label.SetText("{0}", newValue);
        }
    }

}
