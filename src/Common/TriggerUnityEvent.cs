/*
 * Component that raises a UnityEvent when its trigger fires, at once when delay is zero or less,
 * or after delay seconds by registering with the update manager until the wait ends.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Zalvevex.Common
{
    public class TriggerUnityEvent : MonoBehaviour, IUpdateable
    {

        public Trigger trigger;
        public float delay;
        public UnityEvent unityEvent;

        UpdateManager _updateManager;

        float _elapsed;

        bool _pending;

        void Start()
        {
            trigger.Subscribe(TryRun);
        }

        [Inject]
        void Init(UpdateManager updateManager)
        {
            _updateManager = updateManager;
        }

        void OnDestroy()
        {
            trigger.Unsubsribe(TryRun);
            // Only unregisters while waiting, so a destroyed object is not updated again.
            if (_pending)
            {
                _updateManager.UnSubscribe(this);
                _pending = false;
            }
        }

        void TryRun()
        {
            if (delay <= 0)
            {
                unityEvent.Invoke();
            }
            else
            {
                // Resetting elapsed on each fire restarts the wait, so repeated fires during a
                // delay produce one invoke.
                _elapsed = 0;
                if (!_pending)
                {
                    _updateManager.Subscribe(this);
                    _pending = true;
                }
            }
        }

        public void UpdateCallback()
        {
            if (_elapsed >= delay)
            {
                unityEvent.Invoke();
                _updateManager.UnSubscribe(this);
                _pending = false;
            }

            _elapsed += Time.deltaTime;
        }
    }

}//End of namespace:Zalvevex
