/*
 * UI handler that turns a pointer press into a TapInput request: forward for the left button and
 * right for the other. Presses are ignored while any InputBlocked entity exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace Zalvevex.GameInput {
    public class TapButton : MonoBehaviour, IPointerDownHandler {
        public bool isLeftButton;

        [Inject]
        private readonly Contexts _contexts;

        public void OnPointerDown(PointerEventData eventData) {

            if (IsInputBlocked())
                return;

			_contexts.requests
				.CreateEntity()
				.AddTapInput(isLeftButton ? Vector3.forward : Vector3.right);
        }

        private bool IsInputBlocked() {
            // The group is fetched on every press; Entitas returns the same group for the same
            // matcher.
            var inpuBlock = _contexts.core.GetGroup(CoreMatcher.InputBlocked);
            return inpuBlock.count > 0;
        }
    }
}
