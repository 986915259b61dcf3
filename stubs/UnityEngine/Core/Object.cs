// Stand-in for Unity's UnityEngine.Object and ScriptableObject: identity, name, Unity's "destroyed equals null", Instantiate, Destroy and the Find calls.
using System;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        [NonSerialized] internal int m_InstanceID = ++s_NextId;
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] string m_Name;

        public string name
        {
            get => this is Component c && !ReferenceEquals(c.m_GameObject, null) ? c.m_GameObject.name : (m_Name ?? "");
            set { if (this is Component c && !ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.name = value; else m_Name = value; }
        }

        internal void NewIdentity() { m_InstanceID = ++s_NextId; m_Destroyed = false; }

        public int GetInstanceID() => m_InstanceID;
        public override int GetHashCode() => m_InstanceID;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        // Lifetime
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) PlayerLoop.QueueDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go)) return;
            // Any object, a child as well, moves its whole root hierarchy to the persistent scene
            // here; Unity accepts only root GameObjects or components on them and only warns for
            // others.
            var root = go.transform.root.gameObject;
            root.SetSceneRecursive(SceneManagement.SceneManager.s_DontDestroy);
        }

        // Instantiate
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, null, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, false, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

        // Find: objects on active GameObjects of loaded scenes.
        public static Object FindObjectOfType(Type type) { foreach (var o in PlayerLoop.FindAll(type, false)) return o; return null; }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => PlayerLoop.FindAll(typeof(T), false).ConvertAll(o => (T)o).ToArray();
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            PlayerLoop.CallMessage(so, "Awake");
            PlayerLoop.CallMessage(so, "OnEnable");
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    }
}
