/*
 * Shows a 3-2-1 countdown before resuming a paused round. StartUnpauseCountdown sets the label to
 * 3 and restarts a sequence that shows the canvas group, then after each interval shows 2 and then
 * 1. It finally clears the core isRoundPaused flag, restores the pause button and hides the
 * countdown. Each value change sets the label text and replays a short punch-scale tween.
 */
using DG.Tweening;
using TMPro;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Round
{
    [RequireComponent(typeof(CanvasGroup))]
    public class UnpauseCountdownView : MonoBehaviour
    {
        [Inject]
        protected readonly Contexts _contexts;

        public TextMeshProUGUI label;
        public GameObject pauseButton;
        public float numbersInterval = .8f;

        private CanvasGroup _canvas;

        private Sequence _countdownTween;
        private Tweener _punchTween;
        private int countdownValue;

        private int CountdownValue
        {
            get { return countdownValue; }
            set
            {
                // The punch tween must already exist, so CreateTween runs before any value is set.
                countdownValue = value;
                label.SetText("{0}", value);
                _punchTween.Restart();
            }
        }

        private void Awake()
        {
            CreateTween();

            _canvas = GetComponent<CanvasGroup>();
            _canvas.SetActive(false);
        }

        private void CreateTween()
        {
            // numbersInterval is read here in Awake, so later changes have no effect; with the
            // default 0.8 s the round resumes 2.4 s after the countdown starts.
            _countdownTween = DOTween.Sequence()
                .AppendCallback(ShowLabel)
                .AppendInterval(numbersInterval)
                .AppendCallback(() => CountdownValue = 2)
                .AppendInterval(numbersInterval)
                .AppendCallback(() => CountdownValue = 1)
                .AppendInterval(numbersInterval)
                .AppendCallback(UnpauseGame)
                .SetAutoKill(false)
                .SetUpdate(true)
                .Pause();

            // Both tweens use unscaled time through SetUpdate(true) and are kept alive for
            // restarts.
            _punchTween = label.transform
                .DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.2f, 5, 0.2f)
                .SetUpdate(true)
                .SetAutoKill(false)
                .Pause();
        }

        private void ShowLabel()
        {
            _canvas.SetActive(true);
        }

        public void StartUnpauseCountdown()
        {
            CountdownValue = 3;
            _countdownTween.Restart();
        }

        private void UnpauseGame()
        {
            _contexts.core.isRoundPaused = false;
            pauseButton.SetActive(true);
            _canvas.SetActive(false);
        }
    }
}
