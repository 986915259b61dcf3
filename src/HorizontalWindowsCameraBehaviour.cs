/*
 * Moves and enables the injected options camera while this object's Window is open, and disables
 * it when the window closes.
 */
using UnityEngine;
using Cinemachine;
using Zalvevex.Common.GUI;
using Zenject;

namespace Zalvevex {
    public class HorizontalWindowsCameraBehaviour : MonoBehaviour {
        public bool isLeft;

        private Window _activeState;

        [Inject(Id = "options")]
        private CinemachineVirtualCamera                _options;
        [Inject(Id = "gameplay")]
        private CinemachineVirtualCamera                _play;

        [Inject]
        protected void Init(Contexts contexts) {
            // Init runs at injection, so the Window must already be on this GameObject by then.
            _activeState = GetComponent<Window>();
            _activeState.Opened.Add(Opened);
            _activeState.Closed.Add(Closed);
        }

        private void Opened() {
            _options.transform.localPosition = GetCorrectedPos();
            _options.enabled = true;
        }

        private void Closed() {
            _options.enabled = false;
        }

        private Vector3 GetCorrectedPos() {
            Vector3 pos = _play.transform.localPosition;
            // The gameplay camera's height is kept; left windows give (-15, y, 5) and right ones
            // give (5, y, -15).
            float z     = isLeft ? 5f : -15f;
            float x     = isLeft ? -15f : 5f;
            return new Vector3(x, pos.y, z);
        }

    }
}
