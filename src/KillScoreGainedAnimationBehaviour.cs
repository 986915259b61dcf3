/*
 * Animates a "+value" label for kill score. Three paused, reusable DOTween sequences are built
 * once on injection. The show sequence scales and fades the label in, its finish callback starts
 * the hide sequence, and the hide sequence's finish invokes the stored callback. Calling Play
 * while either sequence is running pauses both and resumes the show sequence without rewinding it.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Zenject;

public class KillScoreGainedAnimationBehaviour : MonoBehaviour {
    public List<Color> frenzyLvlToColor;
    public float baseFontSize;
    public float sizePerLvlMultiplier;

    TextMeshProUGUI _label;
    Sequence _showSequence;
    Sequence _quickShowSequence;
    Sequence _hideSequence;

    Action _onFinishedAction;

    Tweener _showScaleTween;
    Tweener _showFadeTween;

    [Inject]
    void Init(Contexts contexts) {
        _label = GetComponent<TextMeshProUGUI>();
        // SetAutoKill(false) keeps the sequences alive after completion, so Rewind and Play can
        // reuse them for every kill.
        _showSequence = DOTween.Sequence().Insert(0, _label.rectTransform.DOScale(new Vector3(1,1,1), 0.5f).SetEase(Ease.OutElastic))
            .Insert(0, _label.DOFade(1, 0.5f).SetEase(Ease.Linear))
            .AppendCallback( OnSequenceShowFinish )
            .OnComplete(OnSequenceShowFinish)
            .Pause()
            .SetAutoKill(false);

        _quickShowSequence = DOTween.Sequence().Insert(0, _label.rectTransform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutElastic))
            .Insert(0, _label.DOFade(1, 0.2f).SetEase(Ease.Linear))
            .AppendCallback(OnSequenceShowFinish)
            .OnComplete(OnSequenceShowFinish)
            .SetAutoKill(false)
            .Pause();

        // Hide waits 0.5 seconds, then shrinks the label to zero scale and fades it out over one
        // second.
        _hideSequence = DOTween.Sequence().Insert(0.5f, _label.rectTransform.DOScale(new Vector3(0, 0, 0), 1f).SetEase(Ease.Linear))
            .Insert(0.5f, _label.DOFade(0, 1).SetEase(Ease.Linear))
            .AppendCallback(OnSequenceFinish)
            .OnComplete(OnSequenceFinish)
            .SetAutoKill(false).Pause();

        // The label starts invisible, so the first show grows it from nothing.
        _label.rectTransform.localScale = Vector3.zero;
        _label.alpha = 0;
    }

    public void Play(int expGained, Action onFinished = null) {
        if(onFinished != null) {
            // A null callback keeps the previous one, so that one is invoked again on later runs.
            _onFinishedAction = onFinished;
        }
        if (!IsPlaying()) {
            _showSequence.Rewind();
            _hideSequence.Rewind();

            _showSequence.Play();
        } else {
            PlayFromPoint();
        }
        
    }

    void PlayFromPoint() {
        _showSequence.Pause();
        _hideSequence.Pause();
        _showSequence.Play();
    }


    void OnSequenceShowFinish() {
        _hideSequence.Rewind();
        _hideSequence.Play();
        // Rewinding show here lets the next Play start it from the beginning.
        _showSequence.Rewind();
        _quickShowSequence.Rewind();
    }

    void OnSequenceFinish() {
        if(_onFinishedAction != null) {
            _onFinishedAction();
        }
        _showSequence.Rewind();
    }

    bool IsPlaying() {
        return _showSequence.IsPlaying() || _hideSequence.IsPlaying();
    }

    void PlayChange() {

    }

    public void SetLabelVisuals(int frenzyLevel, int value) {
        _label.SetText("+{0}", value);
    }
}
