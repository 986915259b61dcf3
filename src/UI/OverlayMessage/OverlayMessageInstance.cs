/*
 * Animates one pooled overlay message. The label moves up by moveOffset while fading in, waits
 * fadeOutDelay, fades out and then calls the end callback. The sequence is built on the first Show
 * and is never killed, so a reused instance restarts it instead of building new tweens.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.UI.OverlayMessage
{
    public class OverlayMessageInstance : MonoBehaviour
    {
        public TextMeshProUGUI label;
        public float moveOffset;
        public float moveDuration;
        public float fadeInDuration;
        public float fadeOutDelay;
        public float fadeOutDuration;

        private Sequence _sequence;
        private Action _onEndCallback;

        public void Show(string message, Color color, Action onEndCallback)
        {
            _onEndCallback = onEndCallback;
            label.color = color;
            label.SetText(message);
            PlaySequence();
        }

        private void PlaySequence()
        {
            if (_sequence == null)
            {
                _sequence = DOTween.Sequence()
                      .Append(label.transform.DOLocalMoveY(moveOffset, moveDuration))
                      .Append(label.DOFade(0, fadeOutDuration).SetDelay(fadeOutDelay))
                      .Insert(0, label.DOFade(0, fadeInDuration).From())
                      .AppendCallback(OnEndCallback)
                      .SetAutoKill(false);
            }
            else
            {
                _sequence.Restart(true);
            }
        }

        private void OnEndCallback()
        {
            _onEndCallback?.Invoke();
        }

    }
}
