// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvent listener lists, invoked in the order added.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> _calls = new List<Delegate>();
        public void RemoveAllListeners() => _calls.Clear();
        protected void Add(Delegate d) { if (d != null) _calls.Add(d); }
        // A copy, so listeners that add or remove listeners do not disturb this call.
        protected Delegate[] Snapshot() => _calls.ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void Invoke() { foreach (var d in Snapshot()) ((UnityAction)d)(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void Invoke(T0 arg0) { foreach (var d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
    }
}
