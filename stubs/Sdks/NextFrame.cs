// Helper of the SDK stand-ins: runs their callbacks in the next frame from a hidden MonoBehaviour, as the SDKs answer asynchronously.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SdkStandIns {

    internal class NextFrame : MonoBehaviour {
        static NextFrame _instance;
        List<Action> _queued = new List<Action>();
        List<Action> _running = new List<Action>();

        /// <summary>Queues an action for the next frame's Update; the hidden object is made on first use.</summary>
        public static void Run(Action action) {
            if (_instance == null) {
                var go = new GameObject("[SDK stand-ins]");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<NextFrame>();
            }
            _instance._queued.Add(action);
        }

        void Update() {
            var run = _queued;
            _queued = _running;
            _running = run;
            foreach (var action in run) action();
            run.Clear();
        }
    }
}
