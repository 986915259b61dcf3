/*
 * Shows the current and next level numbers and a progress bar. Level changes rewrite both labels,
 * and distance updates tween the bar's fill toward the fraction of the level covered.
 */
using DG.Tweening;
using TMPro;
using Zalvevex;
using Zalvevex.Round;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex {
public class LevelLabelBehaviour : MonoBehaviour, ILevelChangedListener, IDistanceListener {
    public TextMeshProUGUI CurrentLabel;
    public TextMeshProUGUI NextLabel;
    public Image ProgressBar;
    
    [Inject] private readonly Contexts _contexts;
    public float TweenProgressDuration = 0.2f;

    [Inject]
    private void Init() {
        // A single meta entity carries both listeners.
        var entity = _contexts.meta.CreateEntity();
        entity.AddLevelChangedListener(this);
        entity.AddDistanceListener(this);
    }

    public void DistanceChanged(float currentDistance, float levelDistance) {
        // For example, 45 of 90 tweens the fill toward 0.5 over TweenProgressDuration seconds.
        ProgressBar.DOFillAmount(currentDistance / levelDistance, TweenProgressDuration);
    }

    public void LevelChanged(int newLevel, CurrentLevelConfig config) {
        // For example, level 7 shows "7" as the current level and "8" as the next.
        CurrentLabel.SetText("{0}", newLevel);
        NextLabel.SetText("{0}", newLevel + 1);
    }
}
}
