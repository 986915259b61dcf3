/*
 * Keeps this object hidden when its parent Window opens, then activates it ShowAfterSeconds later
 * on unscaled time. Closing the window pauses the pending show, and without a parent Window
 * nothing starts the timer.
 */
using DG.Tweening;
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex
{
    public class ShowDelayed : MonoBehaviour
    {
        private Sequence  _sequence;
        private Window    _parentWindow;
        private bool      _showing;
        public  float     ShowAfterSeconds = 3f;


        private void Awake()
        {
            InitParenWindow();
            TweenSetup();
        }

        private void OnEnable()
        {
            // Any activation other than Show's is undone here; Show raises _showing around its own
            // SetActive(true) so that its OnEnable call passes.
            if (!_showing)
                gameObject.SetActive(false);
        }

        private void InitParenWindow()
        {
            _parentWindow = GetComponentInParent<Window>();
            if (_parentWindow != null)
            {
                _parentWindow.Closed.Add(ParentWindowClosed);
                _parentWindow.Opened.Add(StartTween);
            }
        }

        private void ParentWindowClosed() { _sequence.Pause(); }

        private void TweenSetup()
        {
            // The sequence stays paused until the window opens and is not auto-killed, so Restart
            // can replay it; SetUpdate(true) makes it ignore Time.timeScale, and ShowAfterSeconds
            // is read only once, here.
            _sequence = DOTween.Sequence()
                               .InsertCallback(ShowAfterSeconds, Show)
                               .Pause()
                               .SetAutoKill(false)
                               .SetUpdate(true);
        }

        private void StartTween() { _sequence.Restart(); }

        private void Show()
        {
            _showing = true;
            gameObject.SetActive(true);
            _showing = false;
        }
    }
}
