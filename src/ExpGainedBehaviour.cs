/*
 * Shows a reusable "+N exp" popup. Awake builds one paused DOTween sequence that raises the label
 * by 1 in anchored position over 1 s and then fades it over 1 s. Play sets the text, stores the
 * callback and starts the sequence.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class ExpGainedBehaviour : MonoBehaviour
{
    private TextMeshProUGUI _label;
    private Sequence _sequence;
    private Action _onFinishedAction;
    
    private void Awake()
    {
        _label = GetComponentInChildren<TextMeshProUGUI>();
        // Auto-kill is off so the same sequence can be replayed, which is why OnDestroy kills it
        // instead.
        _sequence = DOTween.Sequence()
            .Append(_label.rectTransform.DOAnchorPosY(_label.rectTransform.anchoredPosition.y + 1f, 1f))
            .Append(_label.DOFade(0, 1))
            .AppendCallback(OnSequenceFinish)
            .SetAutoKill(false)
            .Pause();
    }

    private void OnDestroy()
    {
        _sequence?.Kill();
    }

    public void Play(int expGained, Action onFinishedAction)
    {
        _label.SetText("+{0}<sprite name=\"exp\">", expGained);
        _onFinishedAction = onFinishedAction;
        _sequence.Play();
    }

    private void OnSequenceFinish()
    {
        // Rewind restores the starting position and alpha before the callback runs, so the
        // callback may call Play again straight away.
        _sequence.Rewind();
        _onFinishedAction?.Invoke();
    }
}
