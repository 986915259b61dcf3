/*
 * Runs a list of timed callbacks each time its trigger fires: injection stores the update manager
 * and subscribes Run to the trigger, Run sorts entries by time and registers for updates, and each
 * frame fires every entry whose time has passed, unregistering once all have fired.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/Callback Sequence")]
    public class CallbackSequence : ScriptableObject, IUpdateable
    {
        public Trigger trigger;

        [Serializable]
        public class Entry
        {
            public float time;
            public Callback callback;
        }

        public List<Entry> callbacks;

        private UpdateManager _updateManager;

        private float _timeElapsed;
        private int _currentElement;

        [Zenject.Inject]
        private void Init(UpdateManager updatemanager)
        {
            _updateManager = updatemanager;
            trigger.Subscribe(Run);
        }

        private void Run()
        {
            callbacks.Sort((x, y) => x.time.CompareTo(y.time));
            _currentElement = 0;
            _timeElapsed = 0;

            // Unsubscribing first keeps a re-fired sequence from being registered twice and
            // advancing twice per frame.
            _updateManager.UnSubscribe(this);
            _updateManager.Subscribe(this);
        }

        public void UpdateCallback()
        {
            while (_currentElement < callbacks.Count && callbacks[_currentElement].time <= _timeElapsed)
            {
                callbacks[_currentElement].callback.Invoke();
                _currentElement++;
            }

            // Time grows after the check, so entries at time 0 fire on the first update.
            _timeElapsed += Time.deltaTime;

            if (_currentElement >= callbacks.Count)
            {
                _updateManager.UnSubscribe(this);
            }
        }
    }

}//End of namespace: Zalvevex
