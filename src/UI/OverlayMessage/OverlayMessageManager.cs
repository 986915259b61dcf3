/*
 * Shows brief text messages by taking message objects from the pool and placing them at this
 * object's origin with unit scale. Each object goes back to the pool when its animation ends.
 * Three instances are prewarmed in Awake. Plain messages are black and warnings are red.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.UI.OverlayMessage
{
    public class OverlayMessageManager : MonoBehaviour
    {
        public GameObject messageInstance;

        private Color _defaultColor = new Color(0, 0, 0, 1);
        private Color _warningColor = new Color(1, 0, 0, 1);

        [Inject] private readonly ObjectPoolService _objectPoolService;

        private void Awake()
        {
            _objectPoolService.Prewarm(messageInstance, 3);
        }

        public void Show(string message)
        {
            Show(message, _defaultColor);
        }

        public void Show(string message, Color color)
        {
            var messageGO = CreateMessageInstance();
            var script = messageGO.GetComponent<OverlayMessageInstance>();
            // The delegate captures this messageGO, so each instance returns itself to the pool
            // even when several messages overlap.
            script.Show(message, color, onEndCallback: delegate { _objectPoolService.Destroy(messageGO); });
        }

        private GameObject CreateMessageInstance()
        {
            var instance = _objectPoolService.Create(messageInstance);
            instance.transform.SetParent(transform);
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localScale = Vector3.one;
            return instance;
        }

        public void ShowWarning(string message)
        {
            Show(message, _warningColor);
        }
    }
}
