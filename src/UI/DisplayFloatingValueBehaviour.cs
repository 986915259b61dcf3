/*
 * Shows a text value at a world position that fades in, holds, then rises while fading out, and
 * reports the end through a callback. Play makes the label transparent, places it and builds a
 * fresh DOTween sequence. The sequence drives a separate paused colour tween forward at startDelay
 * and backwards at startDelay + duration, when the upward move also begins.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class DisplayFloatingValueBehaviour : UIEffectBehaviour
    {
        public float startDelay = 0.4f;
        public float duration = 0.5f;

        private TextMeshProUGUI _label;
        private Color _defaultColor;

        private Action _onFinishedCallback;

        private void Awake()
        {
            _label = GetComponent<TextMeshProUGUI>();
            _defaultColor = _label.color;
        }

        public void Play(Vector3 worldPosition, string value, Action onFinishedCallback)
        {
            _onFinishedCallback = onFinishedCallback;
            _label.color = new Color(_defaultColor.r, _defaultColor.g, _defaultColor.b, 0);
            _label.text = value;
            _label.transform.position = worldPosition;
            PlaySequence();
        }

        private void PlaySequence()
        {
            Sequence sequence = DOTween.Sequence();
            TweenerCore<Color, Color, ColorOptions> fadeTween = DOTween.To(() => _label.color, x => _label.color = x, _defaultColor, 0.3f).SetAutoKill(false).Pause();

            sequence.InsertCallback(0, () => gameObject.SetActive(true));
            // With the defaults the move runs from 0.9 s to 1.4 s and goes 100 local units above
            // the current height.
            sequence.Insert(startDelay + duration, transform.DOLocalMoveY(100, 0.5f).SetRelative().SetEase(Ease.InCubic));
            sequence.InsertCallback(startDelay, () => fadeTween.Restart(true));
            sequence.InsertCallback(startDelay + duration, () => fadeTween.PlayBackwards());
            sequence.OnComplete(OnSequenceFinished);
            // The colour tween is not auto-killed, so it is killed together with the sequence.
            sequence.OnKill(() => fadeTween.Kill());
        }

        private void OnSequenceFinished()
        {
            _onFinishedCallback?.Invoke();
        }
    }
}
