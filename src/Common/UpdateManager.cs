/*
 * Component that calls UpdateCallback on each subscribed listener once per Unity frame, giving
 * plain objects and assets per-frame updates.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using Zalvevex;

namespace Zalvevex.Common
{
    public class UpdateManager : MonoBehaviour
    {
        List<IUpdateable> _listeners;

        void Awake()
        {
            _listeners = new List<IUpdateable>();
        }

        public void Subscribe(IUpdateable listener)
        {
            // Subscribe can be called before Awake creates the list.
            if (_listeners == null)
            {
                _listeners = new List<IUpdateable>();
            }

            _listeners.Add(listener);
        }

        public void UnSubscribe(IUpdateable listener)
        {

            if (_listeners == null)
            {
                return;
            }

            _listeners.Remove(listener);
        }

        void Update()
        {
            // Walks backward so a listener that unsubscribes itself during its callback does not
            // cause the next one to be skipped.
            for(int i = _listeners.Count - 1; i >= 0; i--)
            {
                _listeners[i].UpdateCallback();
            }
        }
    }

}//End of namespace: Zalvevex
