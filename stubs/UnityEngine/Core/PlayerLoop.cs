// Stand-in for Unity's player loop: object registry, message dispatch by reflection (private ones too), activation, Start/Update/LateUpdate, end-of-frame destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        internal sealed class TypeInfo { public MethodInfo Update, LateUpdate; }

        static readonly Dictionary<Type, TypeInfo> s_Types = new Dictionary<Type, TypeInfo>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>(); // by creation
        static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_Deferred = new List<MonoBehaviour>();
        static readonly List<(Object obj, double at)> s_DestroyQueue = new List<(Object, double)>();
        static int s_Seq;
        internal static int s_DeferDepth;
        internal static bool s_EndOfFramePhase, s_InFrame, s_QuitRequested, s_Quit;

        // ---- registry ----
        internal static void Register(GameObject go) => s_Objects.Add(go);
        internal static IEnumerable<GameObject> LiveObjects()
        {
            for (int i = 0; i < s_Objects.Count; i++) if (!s_Objects[i].m_Destroyed) yield return s_Objects[i];
        }
        internal static List<Object> FindAll(Type type, bool includeInactive)
        {
            var r = new List<Object>();
            foreach (var go in LiveObjects().ToArray())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) r.Add(go);
                foreach (var c in go.m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) r.Add(c);
            }
            return r;
        }

        static TypeInfo Info(Type t)
        {
            if (s_Types.TryGetValue(t, out var info)) return info;
            // Only Update and LateUpdate are looked up for the loop, so FixedUpdate is never
            // called here, unlike Unity, which calls it on its fixed time step.
            info = new TypeInfo { Update = FindMethod(t, "Update", 0), LateUpdate = FindMethod(t, "LateUpdate", 0) };
            s_Types[t] = info;
            return info;
        }

        internal static void ComponentAdded(Component c, bool wake)
        {
            if (c is Collider col) TriggerContacts.s_Colliders.Add(col);
            if (!(c is MonoBehaviour mb)) return;
            mb.m_Info = Info(mb.GetType());
            mb.m_Seq = ++s_Seq;
            s_Behaviours.Add(mb);
            if (!wake) return;
            if (s_DeferDepth > 0) s_Deferred.Add(mb); else Wake(mb);
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (s_Methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition) { found = m; break; }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        static bool Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return true;
        }

        internal static bool CallMessage(object target, string name, params object[] args)
        {
            var m = FindMethod(target.GetType(), name, args.Length);
            return m != null && Invoke(target, m, args.Length == 0 ? null : args);
        }

        // SendMessage / Invoke: a method with the value as its one argument, or with none.
        internal static bool CallByName(MonoBehaviour mb, string name, object value)
        {
            if (value != null)
            {
                var m1 = FindMethod(mb.GetType(), name, 1);
                if (m1 != null) return Invoke(mb, m1, new[] { value });
            }
            var m0 = FindMethod(mb.GetType(), name, 0);
            return m0 != null && Invoke(mb, m0, null);
        }

        internal static void Broadcast(string name, params object[] args)
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, name, args);
        }

        // ---- activation ----
        static void Wake(MonoBehaviour mb)
        {
            if (mb.m_Destroyed) return;
            var go = mb.m_GameObject;
            if (!go.activeInHierarchy) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallMessage(mb, "Awake");
                if (mb.m_Destroyed || !go.activeInHierarchy) return;
            }
            if (mb.m_Enabled && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                CallMessage(mb, "OnEnable");
                if (!mb.m_Started) s_PendingStart.Add(mb);
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableCalled) return;
            mb.m_OnEnableCalled = false;
            CallMessage(mb, "OnDisable");
        }

        static void Collect(GameObject go, List<GameObject> gos)
        {
            gos.Add(go);
            foreach (var ch in go.m_Transform.m_Children.ToArray()) Collect(ch.m_GameObject, gos);
        }
        static List<MonoBehaviour> BehavioursIn(GameObject root)
        {
            var gos = new List<GameObject>();
            Collect(root, gos);
            var list = new List<MonoBehaviour>();
            foreach (var g in gos) foreach (var c in g.m_Components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            var mbs = BehavioursIn(go);
            if (nowActive)
            {
                if (s_DeferDepth > 0) { s_Deferred.AddRange(mbs); return; }
                foreach (var mb in mbs) Wake(mb);
            }
            else foreach (var mb in mbs) { Disable(mb); Coroutines.StopAll(mb); }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.m_Destroyed) return;
            if (!mb.m_Enabled) Disable(mb);
            else if (s_DeferDepth == 0 || mb.m_Awoken) Wake(mb);
        }

        // Deferred wake-up (scene builds, Instantiate): in creation order.
        internal static void BeginDefer() => s_DeferDepth++;
        internal static void EndDefer()
        {
            s_DeferDepth--;
            if (s_DeferDepth > 0) return;
            var list = s_Deferred.ToArray();
            s_Deferred.Clear();
            foreach (var mb in list) Wake(mb);
        }

        // ---- destruction ----
        internal static void QueueDestroy(Object obj, float t) => s_DestroyQueue.Add((obj, Time.s_Time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            switch (obj)
            {
                case GameObject go:
                    var mbs = BehavioursIn(go);
                    foreach (var mb in mbs) Disable(mb);
                    foreach (var mb in mbs) if (mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, "OnDestroy");
                    if (go.m_Destroyed) return;
                    go.m_Transform.SetParentRaw(null);
                    var gos = new List<GameObject>();
                    Collect(go, gos);
                    foreach (var g in gos) { g.m_Destroyed = true; foreach (var c in g.m_Components) c.m_Destroyed = true; }
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component c:
                    if (c is MonoBehaviour m)
                    {
                        Disable(m);
                        if (m.m_Awoken) CallMessage(m, "OnDestroy");
                    }
                    c.m_GameObject.m_Components.Remove(c);
                    c.m_Destroyed = true;
                    break;
                default:
                    if (obj is ScriptableObject) { CallMessage(obj, "OnDisable"); CallMessage(obj, "OnDestroy"); }
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 16; guard++)
            {
                var due = s_DestroyQueue.Where(e => e.at <= Time.s_Time + 1e-6).ToList();
                if (due.Count == 0) break;
                s_DestroyQueue.RemoveAll(e => e.at <= Time.s_Time + 1e-6);
                foreach (var e in due) if (!e.obj.m_Destroyed) DestroyNow(e.obj);
            }
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(o => o.m_Destroyed);
            TriggerContacts.s_Colliders.RemoveAll(o => o.m_Destroyed);
        }

        // ---- the frame ----
        static void RunStarts()
        {
            for (int guard = 0; guard < 64 && s_PendingStart.Count > 0; guard++)
            {
                var list = s_PendingStart.OrderBy(m => m.m_Seq).ToArray();
                s_PendingStart.Clear();
                foreach (var mb in list)
                {
                    if (mb.m_Started || mb.m_Destroyed || !mb.m_OnEnableCalled) continue;
                    mb.m_Started = true;
                    CallMessage(mb, "Start");
                }
            }
        }

        static void RunUpdates(bool late)
        {
            foreach (var mb in s_Behaviours.ToArray())
            {
                var m = late ? mb.m_Info.LateUpdate : mb.m_Info.Update;
                if (m != null && mb.m_Started && mb.m_OnEnableCalled && !mb.m_Destroyed) Invoke(mb, m, null);
            }
        }

        internal static bool Frame(float deltaTime, FrameInput input)
        {
            if (s_Quit) return false;
            s_InFrame = true;
            Time.Advance(deltaTime);
            Input.Apply(input);
            if (input?.applicationFocus != null) Broadcast("OnApplicationFocus", input.applicationFocus.Value);
            if (input?.applicationPause != null) { Broadcast("OnApplicationPause", input.applicationPause.Value); if (input.applicationPause.Value) PlayerPrefs.Save(); }
            SceneManager.ProcessLoads();
            RunStarts();
            RunUpdates(false);
            Coroutines.Run(false);
            Invokes.Run();
            RemoteSettings.Arrive();
            // Trigger messages arrive once per frame here, after Update, coroutines and Invoke;
            // Unity sends them from its fixed-step physics pass, before Update.
            TriggerContacts.Run();
            RunUpdates(true);
            s_EndOfFramePhase = true;
            Coroutines.Run(true);
            s_EndOfFramePhase = false;
            ProcessDestroys();
            Input.EndFrame();
            s_InFrame = false;
            if (s_QuitRequested) DoQuit();
            return !s_Quit;
        }

        internal static void DoQuit()
        {
            if (s_Quit) return;
            s_Quit = true;
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
