using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// Runs actions after a delay, counted on the game clock or, with realtime, on the clock that
    /// ignores timeScale. The first call creates the one Timer object, which lives across scenes.
    /// </summary>
    public class Timer : MonoBehaviour
    {
        /// <summary>
        /// One scheduled action; Abort keeps it from running.
        /// </summary>
        public class Task
        {
            internal readonly Action action;
            internal readonly bool realtime;
            internal float timeLeft;
            internal bool aborted;

            internal Task(float delay, Action action, bool realtime)
            {
                timeLeft = delay;
                this.action = action;
                this.realtime = realtime;
            }

            public void Abort()
            {
                aborted = true;
            }
        }

        private static Timer _instance;
        private readonly List<Task> _tasks = new List<Task>();

        public static Task InvokeDelayed(float delay, Action action, bool realtime = false)
        {
            if (_instance == null)
            {
                var go = new GameObject("Timer");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<Timer>();
            }

            var task = new Task(delay, action, realtime);
            _instance._tasks.Add(task);
            return task;
        }

        private void Update()
        {
            // Walks a copy, because actions may schedule new tasks.
            foreach (var task in _tasks.ToArray())
            {
                if (!task.aborted)
                {
                    task.timeLeft -= task.realtime ? Time.unscaledDeltaTime : Time.deltaTime;
                    if (task.timeLeft > 0f)
                    {
                        continue;
                    }
                }

                _tasks.Remove(task);
                if (!task.aborted)
                {
                    task.action();
                }
            }
        }
    }
}
