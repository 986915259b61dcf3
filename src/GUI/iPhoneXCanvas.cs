/*
 * On Awake, when iPhoneXChecker reports a match, sets the CanvasScaler reference resolution to
 * 800x947; otherwise the inspector value stays. Injection has to happen before Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GUI
{
    [RequireComponent(typeof(CanvasScaler))]
    public class iPhoneXCanvas : MonoBehaviour
    {
        private iPhoneXChecker _iPhoneXChecker;

        [Inject]
        protected void Inject(iPhoneXChecker iPhoneXChecker)
        {
            _iPhoneXChecker = iPhoneXChecker;
        }

        public void Awake()
        {
            if (_iPhoneXChecker.Check())
            {
                CanvasScaler canvasScaler = this.GetComponent<CanvasScaler>();
                canvasScaler.referenceResolution = new Vector2(800, 947);
            }
        }
    }
}
