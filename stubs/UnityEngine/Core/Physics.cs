// Stand-in for Unity's trigger colliders: each frame, overlapping pairs where one collider is a trigger get OnTriggerEnter/OnTriggerExit on both objects' MonoBehaviours.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // The world box of the local box (center, size) after the transform.
        internal Bounds BoxBounds(Vector3 center, Vector3 size)
        {
            var t = transform;
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 8; i++)
            {
                var corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                var p = t.TransformPoint(corner);
                min = Vector3.Min(min, p); max = Vector3.Max(max, p);
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
        /// <summary>
        /// Any collider other than BoxCollider is a zero-size box at its transform's position here,
        /// unlike Unity, where each collider type has its own shape.
        /// </summary>
        internal virtual Bounds WorldBounds() => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds WorldBounds() => BoxBounds(center, size);
    }

    internal static class TriggerContacts
    {
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        static bool Live(Collider c) => !c.m_Destroyed && c.enabled && c.m_GameObject.activeInHierarchy;
        static bool Related(Transform a, Transform b) => a.IsChildOf(b) || b.IsChildOf(a);

        internal static void Run()
        {
            var live = new List<(Collider c, Bounds b)>();
            foreach (var c in s_Colliders) if (Live(c)) live.Add((c, c.WorldBounds()));
            live.Sort((p, q) => p.b.min.x.CompareTo(q.b.min.x));
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                var (a, ab) = live[i];
                for (int j = i + 1; j < live.Count && live[j].b.min.x < ab.max.x; j++)
                {
                    var (b, bb) = live[j];
                    // Any pair with a trigger among them can touch here, with no Rigidbody and no
                    // layer collision matrix; Unity needs a Rigidbody on one side and honours the
                    // matrix.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (!(ab.min.y < bb.max.y && bb.min.y < ab.max.y && ab.min.z < bb.max.z && bb.min.z < ab.max.z)) continue;
                    if (Related(a.transform, b.transform)) continue;
                    now.Add(a.m_InstanceID < b.m_InstanceID ? (a, b) : (b, a));
                }
            }
            var before = s_Touching;
            s_Touching = now;
            foreach (var p in now)
                if (!before.Contains(p)) Send(p, "OnTriggerEnter");
            // Pairs that stopped overlapping while both are still live exit; a disabled or destroyed collider exits silently, as in Unity.
            foreach (var p in before)
                if (!now.Contains(p) && Live(p.Item1) && Live(p.Item2)) Send(p, "OnTriggerExit");
        }

        static void Send((Collider a, Collider b) p, string message)
        {
            foreach (var c in p.a.m_GameObject.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && Live(p.b)) PlayerLoop.CallMessage(mb, message, p.b);
            foreach (var c in p.b.m_GameObject.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && Live(p.a)) PlayerLoop.CallMessage(mb, message, p.a);
        }
    }
}
