/*
 * Shrinks and shifts its RectTransform when iPhoneXChecker reports a match, then caches its
 * Transform. Inject must run before Awake, because Awake reads the injected checker.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GUI
{
    [RequireComponent(typeof(RectTransform))]
    public class SafeArea : MonoBehaviour
    {
        private iPhoneXChecker _iPhoneXChecker;

        [Inject]
        protected void Inject(iPhoneXChecker iPhoneXChecker, GameStateService gameStateService)
        {
            _iPhoneXChecker = iPhoneXChecker;
        }

        private void Awake()
        {
            if (_iPhoneXChecker.Check())
            {
                RectTransform rectTransform = this.GetComponent<RectTransform>();
                // sizeDelta is measured against the anchors, so with stretched anchors the rect
                // becomes 72.5 units shorter than the anchored area; it is then moved down 10
                // units and its layout is rebuilt at once.
                rectTransform.sizeDelta = new Vector2(0, -72.5f);
                rectTransform.localPosition += new Vector3(0, -10, 0);
                LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
            }
            TransformCached = transform;
        }

        public static   SafeArea Current      { get; protected set; }
        public          Transform   TransformCached { get; protected set; }


        protected void SetCurrentToThis() { Current = this; }
    }
}
