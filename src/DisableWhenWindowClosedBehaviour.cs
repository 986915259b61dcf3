/*
 * Keeps this GameObject's active state in step with the nearest parent Window: active while the
 * window is open, inactive once it closes.
 */
using UnityEngine;

namespace Zalvevex
{
    using Common.GUI;

    public class DisableWhenWindowClosedBehaviour : MonoBehaviour
    {
        private Window _window;
        private GameObject _target;

        private void Awake()
        {
            // GetComponentInParent also checks this object itself, so a Window must exist on this
            // object or an ancestor before the subscriptions below.
            _window = GetComponentInParent<Window>();
            
            _window.Opened.Add(OnWindowOpened);
            _window.Closed.Add(OnWindowClosed);

            _target = gameObject;
        }

        private void OnWindowClosed()
        {
            _target.SetActive(false);
        }

        private void OnWindowOpened()
        {
            _target.SetActive(true);
        }
    }
}
