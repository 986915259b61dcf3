/*
 * Shows a localized cheer text, sized by frenzy level, each time the kill score changes. Init
 * registers this component as a kill-score listener on a new meta entity, builds one paused,
 * reusable tween sequence and hides the object. ScoreChanged sizes the label and calls Play, and
 * the sequence's end callback hides the object again.
 */
using DG.Tweening;
using Entitas;
using TMPro;
using Zalvevex;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

public class CheerTextAnimationBehaviour : MonoBehaviour, IKillScoreChangeListener
{
    public const string CheerTextPrefix = "cheer_text_";

    public float baseFontSize;
    public float sizePerLvlMultiplier;

    private TextMeshProUGUI _label;
    private Sequence _sequence;

    [Inject]
    private readonly LocalizationService _locService;
    private GameObject _gameObject;
    public int maxCheerTextNumber = 5;

    [Inject]
    private void Init(Contexts contexts)
    {
        _gameObject = gameObject;
        contexts.meta.CreateEntity().AddKillScoreChangeListener(this);
        _label = GetComponentInChildren<TextMeshProUGUI>();

        // Scale and fade both start at time 0 and last one second; SetAutoKill(false) keeps the
        // sequence alive so Play can restart it on every score change.
        _sequence = DOTween.Sequence()
            .Insert(0, _label.rectTransform.DOScale(new Vector3(1f, 1f, 1f), 1).SetEase(Ease.OutElastic))
            .Insert(0, _label.DOFade(0, 1).SetEase(Ease.InQuint))
            .AppendCallback(OnSequenceFinish)
            .SetAutoKill(false)
            .Pause();

        _gameObject.SetActive(false);
    }

    public void Play(int frenzyLevel)
    {
        // A level of zero or less shows nothing, though ScoreChanged has already set the font size
        // for it.
        if (frenzyLevel > 0)
        {
            // Levels above maxCheerTextNumber reuse its key: with the default 5, level 8 reads
            // cheer_text_5.
            frenzyLevel = frenzyLevel > maxCheerTextNumber ? maxCheerTextNumber : frenzyLevel;
            _label.SetText(_locService.GetLocalizedText(CheerTextPrefix + frenzyLevel));
            _gameObject.SetActive(true);
            _sequence.Restart();
        }
    }

    private void OnSequenceFinish()
    {
        _gameObject.SetActive(false);
        _sequence.Rewind();
    }

    public void ScoreChanged(int value, int frenzyLevel)
    {
        SetLabelVisuals(frenzyLevel);
        Play(frenzyLevel);
    }

    private void SetLabelVisuals(int frenzyLevel)
    {
        _label.fontSize = baseFontSize + (sizePerLvlMultiplier * frenzyLevel);
    }
}
