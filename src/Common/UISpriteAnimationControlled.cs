/*
 * Picks the frame from total elapsed unscaled time rather than counting Updates, so a slow frame
 * skips sprites instead of slowing playback. Play must run first, since it fetches the Image that
 * ShowFrame writes to.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common
{
    /// <summary>
    /// Plays a sprite sequence on a UI Image, one frame every frameDuration seconds of unscaled
    /// time, and calls back after the last frame. Stop ends it without the callback.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class UISpriteAnimationControlled : MonoBehaviour, IAnimationControlled
    {
        public Sprite[] frames;
        public float frameDuration = 1f / 24f;

        private Image _image;
        private Action _animationEndedCallback;
        private bool _isPlaying;
        private float _time;

        public void Play(Action animationEndedCallback = null)
        {
            _image = GetComponent<Image>();
            _animationEndedCallback = animationEndedCallback;
            _time = 0f;
            _isPlaying = true;
            ShowFrame(0);
        }

        public void Stop()
        {
            _isPlaying = false;
            _animationEndedCallback = null;
        }

        private void Update()
        {
            if (!_isPlaying)
            {
                return;
            }

            _time += Time.unscaledDeltaTime;
            // Truncates toward zero: with 1/24 s per frame, 0.1 s elapsed gives 2.4, so frame 2.
            int frame = (int)(_time / frameDuration);
            if (frame < frames.Length)
            {
                ShowFrame(frame);
                return;
            }

            // Kept before Stop, which clears it; the callback may then call Play again to restart.
            var callback = _animationEndedCallback;
            Stop();
            if (callback != null)
            {
                callback();
            }
        }

        private void ShowFrame(int frame)
        {
            // With an empty frames array nothing is shown, and the first Update ends playback and
            // calls back.
            if (frame < frames.Length)
            {
                _image.sprite = frames[frame];
            }
        }
    }
}
