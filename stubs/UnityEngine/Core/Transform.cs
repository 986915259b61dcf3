// Stand-in for Unity's UnityEngine.Transform and RectTransform: hierarchy, sibling order, and local/world position, rotation and scale with real math.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only World is defined here. Unity's Space also has Self (1), which callers of Translate
    /// cannot name in this stub.
    /// </summary>
    public enum Space { World = 0 }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();

        protected internal Transform() { }

        // Swaps this Transform for another one (a RectTransform) on the same object, keeping place and values.
        internal void ReplaceWith(Transform nt)
        {
            nt.m_LocalPosition = m_LocalPosition; nt.m_LocalRotation = m_LocalRotation; nt.m_LocalScale = m_LocalScale;
            nt.m_Parent = m_Parent;
            if (!ReferenceEquals(m_Parent, null)) m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = nt;
            nt.m_Children.AddRange(m_Children);
            foreach (var c in m_Children) c.m_Parent = nt;
            m_Children.Clear();
            m_GameObject.AttachRaw(nt);
            m_Destroyed = true;
        }

        // Hierarchy
        public Transform parent { get => m_Parent; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (!ReferenceEquals(t.m_Parent, null)) t = t.m_Parent; return t; } }
        public Transform GetChild(int index) => m_Children[index];
        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_Parent)) return;
            for (var a = p; !ReferenceEquals(a, null); a = a.m_Parent)
                if (ReferenceEquals(a, this)) { Debug.LogError("Cannot parent a Transform under itself"); return; }
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool wasActive = m_GameObject.activeInHierarchy;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = ReferenceEquals(p, null) ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (m_GameObject.activeInHierarchy != wasActive) PlayerLoop.ActivationChanged(m_GameObject, !wasActive);
        }
        static float Div(float a, float b) => b == 0f ? a : a / b;
        internal void SetParentRaw(Transform p)
        {
            if (!ReferenceEquals(m_Parent, null)) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (!ReferenceEquals(p, null)) { p.m_Children.Add(this); m_GameObject.SetSceneRecursive(p.m_GameObject.m_Scene); }
        }
        public bool IsChildOf(Transform p) { for (var t = this; !ReferenceEquals(t, null); t = t.m_Parent) if (ReferenceEquals(t, p)) return true; return false; }

        public void SetSiblingIndex(int index)
        {
            // A root Transform keeps its place here, because the call returns at once, whereas
            // Unity reorders it among the scene's root objects.
            if (ReferenceEquals(m_Parent, null)) return;
            var l = m_Parent.m_Children; l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        // Find by name or path ("a/b") among the children.
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                if (part == "..") next = t.m_Parent;
                else foreach (var c in t.m_Children) if (c.name == part) { next = c; break; }
                if (ReferenceEquals(next, null)) return null;
                t = next;
            }
            return t;
        }

        // Local values
        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => m_LocalRotation = Quaternion.Euler(value); }

        // World values
        public Vector3 position
        {
            get => ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = ReferenceEquals(m_Parent, null) ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }
        public Vector3 lossyScale => ReferenceEquals(m_Parent, null) ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return ReferenceEquals(m_Parent, null) ? v : m_Parent.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = ReferenceEquals(m_Parent, null) ? p : m_Parent.InverseTransformPoint(p);
            v = Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        public void Translate(Vector3 t, Space relativeTo) => position += relativeTo == Space.World ? t : rotation * t;
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        // Anchors are not laid out: the anchored position is the local position's x and y.
        public Vector2 anchoredPosition
        {
            get => new Vector2(m_LocalPosition.x, m_LocalPosition.y);
            set => m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z);
        }
    }
}
