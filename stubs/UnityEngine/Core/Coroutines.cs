// Stand-in for Unity's coroutine and timed-call machinery: yield instructions, Coroutine, AsyncOperation, and the schedulers behind StartCoroutine and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Resumes the coroutine while keepWaiting is false; runs as a nested enumerator.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        internal float m_Progress;
        public bool isDone => m_Done;
        public float progress => m_Progress;
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void Complete() { m_Progress = 1f; m_Done = true; completed?.Invoke(this); }
    }

    public class ResourceRequest : AsyncOperation
    {
        /// <summary>
        /// Always null here, whatever was requested; in Unity this gives the loaded asset once the
        /// request is done.
        /// </summary>
        public Object asset => null;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal double m_ResumeAt;
        internal int m_WaitFrame;
        internal bool m_WaitInEndPhase, m_Done;
    }

    // Runs coroutines: the first step at once, then each frame after Update (and at end of frame for WaitForEndOfFrame).
    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine };
            co.m_Stack.Push(routine);
            s_Running.Add(co);
            Step(co);
            return co;
        }

        internal static void StopAll(MonoBehaviour owner) { foreach (var co in s_Running) if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true; }

        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                var top = co.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.m_Done = true; return; }
                if (co.m_Done) return;
                if (!moved) { co.m_Stack.Pop(); continue; }
                var cur = top.Current;
                if (cur is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = cur;
                co.m_WaitFrame = Time.frameCount;
                co.m_WaitInEndPhase = PlayerLoop.s_EndOfFramePhase;
                if (cur is WaitForSeconds w) co.m_ResumeAt = Time.s_Time + w.m_Seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endPhase)
        {
            switch (co.m_Wait)
            {
                case WaitForEndOfFrame _: return endPhase && (co.m_WaitFrame < Time.frameCount || !co.m_WaitInEndPhase);
                case WaitForSeconds _: return !endPhase && co.m_WaitFrame < Time.frameCount && Time.s_Time >= co.m_ResumeAt - 1e-6;
                case Coroutine c: return !endPhase && c.m_Done;
                case AsyncOperation op: return !endPhase && op.isDone;
                default: return !endPhase && co.m_WaitFrame < Time.frameCount;
            }
        }

        internal static void Run(bool endPhase)
        {
            foreach (var co in s_Running.ToArray())
            {
                if (co.m_Done) continue;
                var go = co.m_Owner.m_GameObject;
                if (co.m_Owner.m_Destroyed || go == null || !go.activeInHierarchy) { co.m_Done = true; continue; }
                if (Ready(co, endPhase)) Step(co);
            }
            s_Running.RemoveAll(c => c.m_Done);
        }
    }

    // Invoke / InvokeRepeating timers, on scaled time.
    internal static class Invokes
    {
        sealed class Entry { public MonoBehaviour mb; public string name; public double at; public float repeat; public bool dead; }
        static readonly List<Entry> s_List = new List<Entry>();

        internal static void Add(MonoBehaviour mb, string name, float time, float repeat) =>
            s_List.Add(new Entry { mb = mb, name = name, at = Time.s_Time + time, repeat = repeat });
        internal static void Cancel(MonoBehaviour mb, string name)
        {
            foreach (var e in s_List) if (ReferenceEquals(e.mb, mb) && (name == null || e.name == name)) e.dead = true;
        }
        internal static void Run()
        {
            foreach (var e in s_List.ToArray())
            {
                if (e.dead) continue;
                if (e.mb.m_Destroyed) { e.dead = true; continue; }
                if (Time.s_Time < e.at - 1e-6) continue;
                if (e.repeat > 0f) e.at += e.repeat; else e.dead = true;
                PlayerLoop.CallByName(e.mb, e.name, null);
            }
            s_List.RemoveAll(e => e.dead);
        }
    }
}
