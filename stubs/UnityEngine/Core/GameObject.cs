// Stand-in for Unity's UnityEngine.GameObject: components, active state, tags, layer, scene and the lookups the game calls.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal Transform m_Transform;
        [NonSerialized] internal SceneData m_Scene;
        [NonSerialized] bool m_ActiveSelf = true;
        [NonSerialized] string m_Tag = "Untagged";

        public GameObject(string name) : this(name, (Transform)null) { }
        public GameObject(string name, params Type[] components) : this(name, (Transform)null)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, Transform transform)
        {
            this.name = name;
            m_Scene = SceneManager.SceneForNewObject();
            AttachRaw(transform ?? new Transform());
            PlayerLoop.Register(this);
        }

        internal void AttachRaw(Component c)
        {
            c.m_GameObject = this;
            if (c is Transform t) { m_Transform = t; if (m_Components.Count > 0 && m_Components[0] is Transform) m_Components[0] = t; else m_Components.Insert(0, t); }
            else m_Components.Add(c);
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        public Scene scene => new Scene(m_Scene);
        /// <summary>
        /// Any int is stored here; Unity accepts only layers 0 to 31 and reports an error for any
        /// other value.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is kept here, and null becomes "Untagged"; Unity throws for a tag that is not
        /// defined in its tag list.
        /// </summary>
        public string tag { get => m_Tag; set => m_Tag = value ?? "Untagged"; }

        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed) return false;
                var p = m_Transform.m_Parent;
                return ReferenceEquals(p, null) || p.m_GameObject.activeInHierarchy;
            }
        }
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool before = activeInHierarchy;
            m_ActiveSelf = value;
            if (activeInHierarchy != before) PlayerLoop.ActivationChanged(this, !before);
        }

        internal void SetSceneRecursive(SceneData s)
        {
            m_Scene = s;
            foreach (var c in m_Transform.m_Children) c.m_GameObject.SetSceneRecursive(s);
        }

        // Components
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform) && m_Transform is RectTransform) return m_Transform;
            if (type.IsAbstract) { Debug.LogError("Cannot add abstract component " + type); return null; }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && !rc.m_Type0.IsAbstract && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var prev = Component.s_Constructing;
            Component.s_Constructing = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            finally { Component.s_Constructing = prev; }
            if (c is Transform nt) { m_Transform.ReplaceWith(nt); return nt; }
            AttachRaw(c);
            PlayerLoop.ComponentAdded(c, true);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>()
        {
            foreach (var c in m_Components) if (c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var ch in m_Transform.m_Children)
            {
                var r = ch.m_GameObject.GetComponentInChildren<T>(includeInactive);
                if (r != null) return r;
            }
            return default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }
        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in m_Components) if (c is T t) list.Add(t);
            foreach (var ch in m_Transform.m_Children) ch.m_GameObject.CollectInChildren(list, includeInactive);
        }
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (var t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
                var r = t.m_GameObject.GetComponent<T>();
                if (r != null) return r;
            }
            return default;
        }

        // Messages by name on every MonoBehaviour of this object.
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) any |= PlayerLoop.CallByName(mb, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Lookups over active objects of loaded scenes.
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no live active object carries gives null here, whether or not it is
            // defined; Unity throws for a tag that is not defined.
            foreach (var go in PlayerLoop.LiveObjects()) if (go.m_Tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var parts = name.TrimStart('/').Split('/');
            foreach (var go in PlayerLoop.LiveObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[0]) continue;
                if (name.StartsWith("/") && !ReferenceEquals(go.m_Transform.m_Parent, null)) continue;
                if (parts.Length == 1) return go;
                var t = go.m_Transform.Find(name.TrimStart('/').Substring(parts[0].Length + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
