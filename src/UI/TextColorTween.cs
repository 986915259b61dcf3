/*
 * Animates a TextMeshPro vertex gradient toward a color, either once over 0.4 s or, when given
 * several colors, by cycling through them every colorTransitionTime seconds. One paused, reusable
 * tweener drives a value from 0 to 1. UpdateColorChangeTween blends the gradient captured at the
 * start toward the target, with the top half leading the bottom by colorTransitionOffset. Each
 * completion calls ContinueColorChangeTween, which moves on to the next color only in cycle mode.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.UI
{
    public class TextColorTween : MonoBehaviour
    {
        private Color[]            _colors;
        private Color              _currentColorTop;
        private Color              _currentColorBot;
        private Color              _targetColor;
        private int                _currentColorId = -1;
        private TextMeshProUGUI    _text;
        private float              _val;
        private Tweener            _tweener;
        public  float              colorTransitionTime   = 3;
        public  float              colorTransitionOffset = 0.25f;


        private void Awake()
        {
            _text                   = GetComponent<TextMeshProUGUI>();
            _text.enableVertexGradient = true;
            _currentColorTop = _text.color;
            _currentColorBot = _text.color;
            var vertexGradient = _text.colorGradient;
            var c = _currentColorTop;
            vertexGradient.topLeft = c;
            c *= 0.9f;
            c.a = 1;
            vertexGradient.topRight = c;
            c = _currentColorBot;
            vertexGradient.bottomLeft = c;
            c *= 0.9f;
            c.a = 1;
            vertexGradient.bottomRight = c;
            // The getter reads _val, which the setter never writes, so every Restart plays from 0
            // to 1; ChangeEndValue later sets the duration for each use.
            _tweener = DOTween.To(() => _val, UpdateColorChangeTween, 1, colorTransitionTime)
                              .SetAutoKill(false)
                              .OnComplete(ContinueColorChangeTween)
                              .Pause();
        }

        private Color GetColor(int i)
        {
            // Wraps only one step: with 3 colors, index 3 returns colors[0].
            if (i >= _colors.Length)
            {
                i -= _colors.Length;
            }
            return _colors[i];
        }

        private void ContinueColorChangeTween()
        {
            if (_colors != null)
            {
                _currentColorId++;
                // With 3 colors the id runs 0, 1, 2, 3 and then 4 wraps to 1; since GetColor maps
                // 3 to 0, the colors cycle 0, 1, 2, 0, 1, 2.
                if (_currentColorId > _colors.Length)
                {
                    _currentColorId -= _colors.Length;
                }
                // Each blend starts from what the gradient currently shows, so an interrupted
                // transition continues without a jump.
                _currentColorTop = _text.colorGradient.topLeft;
                _currentColorBot = _text.colorGradient.bottomLeft;
                _targetColor     = GetColor(_currentColorId);
                _tweener.ChangeEndValue(1f, colorTransitionTime, false);
                _tweener.Restart();
            }
        }

        private void StartColorChangeTween(Color newTargetColor)
        {
            _currentColorTop = _text.colorGradient.topLeft;
            _currentColorBot = _text.colorGradient.bottomLeft;
            _targetColor     = newTargetColor;
            _tweener.ChangeEndValue(1f, 0.4f, false);
            _tweener.Restart();
        }

        private void UpdateColorChangeTween(float newVal)
        {
            var vertexGradient = _text.colorGradient;
            // Example with offset 0.25: at 0.5 the top is 67% and the bottom 33% of the way to the
            // target; the top finishes at 0.75, while the bottom starts at 0.25 and finishes at 1.
            var c = Color.Lerp(_currentColorTop, _targetColor, Mathf.Clamp(newVal / (1 - colorTransitionOffset), 0, 1));
            vertexGradient.topLeft = c;
            c *= 0.9f;
            c.a = 1;
            vertexGradient.topRight = c;
            // The bottom heads toward 0.9 times the target and each right corner is 0.9 times its
            // left one, with alpha reset to 1 after every scaling, which darkens the text slightly
            // toward the right and the bottom.
            c = Color.Lerp(_currentColorBot, 0.9f * _targetColor, Mathf.Clamp((newVal - colorTransitionOffset) / (1 - colorTransitionOffset), 0, 1));
            c.a = 1;
            vertexGradient.bottomLeft = c;
            c *= 0.9f;
            c.a = 1;
            vertexGradient.bottomRight = c;
            // colorGradient is copied out, edited and assigned back, so the edits show only after
            // this assignment.
            _text.colorGradient = vertexGradient;
        }

        public void SetColor(Color newColor)
        {
            // Clearing _colors leaves cycle mode, so the tweener stops after this single
            // transition.
            _colors = null;
            StartColorChangeTween(newColor);
        }

        public void SetColor(Color[] newColors)
        {
            // A one-element array is treated as a single color, and an empty array throws at
            // _colors[0].
            if (newColors.Length == 1)
            {
                SetColor(newColors[0]);
            }
            else
            {
                _currentColorId = 0;
                _colors = newColors;
                StartColorChangeTween(_colors[0]);
            }
        }
    }
}
