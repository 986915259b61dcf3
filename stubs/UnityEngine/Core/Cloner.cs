// Stand-in for Unity's Instantiate: copies a GameObject hierarchy with its components' serialized fields, remapping references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly object Skip = new object();
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // Not part of a hierarchy (ScriptableObject, Material, ...): a shallow copy.
                var copy = (Object)CloneShallow(original);
                copy.NewIdentity();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component src, Component dst)>();
            PlayerLoop.BeginDefer();
            GameObject root;
            try
            {
                root = CopyTree(srcGo, map, pairs);
                root.name = srcGo.name + "(Clone)";
                foreach (var (src, dst) in pairs) CopyFields(src, dst, map);
                var t = root.m_Transform;
                var sp = srcGo.m_Transform;
                if (parent != null && !worldStays)
                {
                    t.SetParentRaw(parent);
                    t.m_LocalPosition = sp.m_LocalPosition; t.m_LocalRotation = sp.m_LocalRotation; t.m_LocalScale = sp.m_LocalScale;
                }
                else
                {
                    t.m_LocalPosition = sp.position; t.m_LocalRotation = sp.rotation; t.m_LocalScale = sp.lossyScale;
                    if (parent != null) t.SetParent(parent, true);
                }
                if (position.HasValue) t.position = position.Value;
                if (rotation.HasValue) t.rotation = rotation.Value;
                foreach (var (_, dst) in pairs) PlayerLoop.ComponentAdded(dst, true);
            }
            finally { PlayerLoop.EndDefer(); }
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var st = src.m_Transform;
            var go = new GameObject(src.name, (Transform)Activator.CreateInstance(st.GetType(), true));
            go.tag = src.tag;
            go.layer = src.layer;
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            map[st] = go.m_Transform;
            pairs.Add((st, go.m_Transform));
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var prev = Component.s_Constructing;
                Component.s_Constructing = go;
                Component nc;
                try { nc = (Component)Activator.CreateInstance(c.GetType(), true); }
                finally { Component.s_Constructing = prev; }
                go.AttachRaw(nc);
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (var ch in st.m_Children)
            {
                var child = CopyTree(ch.m_GameObject, map, pairs);
                child.m_Transform.SetParentRaw(go.m_Transform);
            }
            return go;
        }

        // Fields Unity would serialize: public or [SerializeField], not static/readonly/[NonSerialized].
        // Fields declared by the engine stand-in's own classes count as serialized unless [NonSerialized].
        static FieldInfo[] Fields(Type type)
        {
            if (s_Fields.TryGetValue(type, out var arr)) return arr;
            var list = new List<FieldInfo>();
            var engine = typeof(Object).Assembly;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (f.IsPublic || t.Assembly == engine || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            return s_Fields[type] = list.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(src.GetType()))
            {
                var v = CopyValue(f.GetValue(src), map, 0);
                if (v != Skip) f.SetValue(dst, v);
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy; Unity's serialized copy would turn a null
            // array, list or serializable-class field into an empty one.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            if (v is Delegate || depth > 10) return Skip;
            if (t.IsValueType) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { var e = CopyValue(a.GetValue(i), map, depth + 1); if (e != Skip) na.SetValue(e, i); }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { var c = CopyValue(e, map, depth + 1); if (c != Skip) nl.Add(c); }
                return nl;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace?.StartsWith("System") != true)
            {
                object n;
                try { n = Activator.CreateInstance(t, true); } catch (MissingMethodException) { n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
                CopyFields(v, n, map);
                return n;
            }
            return Skip;
        }

        static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CloneShallow(object o) => s_MemberwiseClone.Invoke(o, null);
    }
}
