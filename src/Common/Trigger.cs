/*
 * Base asset for events: callbacks join through Subscribe, subclasses call Notify to run them all,
 * and the subscriber list exists only after Zenject injects the asset.
 */
using UnityEngine;
using System;

namespace Zalvevex.Common
{
    public abstract class Trigger : ScriptableObject
    {
        BetterEvent _subscribers;

        [Zenject.InjectAttribute]
        void Init()
        {
            _subscribers = new BetterEvent(10);
        }

        public virtual void Subscribe(Action callback)
        {
            _subscribers.Add(callback);
        }

        protected virtual void Notify()
        {
            _subscribers.Invoke();
        }

        public virtual void Unsubsribe(Action callback)
        {
            _subscribers.Remove(callback);
        }
    }
}//End Namespace: Zalvevex
