// Replacement for Entitas's entity (IEntity, Entity, IComponent, AERC, ContextInfo, EntitasException), written from how this game calls it.
using System;
using System.Collections.Generic;
using System.Text;

namespace Entitas {

    public interface IComponent { }

    public class EntitasException : Exception {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message) { }
    }

    public class ContextInfo {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    /// <summary>Counts (and for SafeAERC, names) the owners that keep an entity from being reused.</summary>
    public interface IAERC {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    public sealed class UnsafeAERC : IAERC {
        int _count;
        public int retainCount { get { return _count; } }
        public void Retain(object owner) { _count++; }
        public void Release(object owner) {
            // Entitas's UnsafeAERC only decrements, so an extra Release takes the count below zero
            // without error; this stub throws once the count is zero.
            if (_count == 0) throw new EntitasException("Entity released more often than retained.", null);
            _count--;
        }
    }

    /// <summary>
    /// Entitas's SafeAERC takes the entity in its constructor and names it in its errors; this one
    /// takes no entity.
    /// </summary>
    public sealed class SafeAERC : IAERC {
        readonly HashSet<object> _owners = new HashSet<object>();
        public ICollection<object> owners { get { return _owners; } }
        public int retainCount { get { return _owners.Count; } }
        public void Retain(object owner) {
            if (!_owners.Add(owner)) throw new EntitasException("Entity is already retained by " + owner + ".", "Release it before retaining it again.");
        }
        public void Release(object owner) {
            if (!_owners.Remove(owner)) throw new EntitasException("Entity is not retained by " + owner + ".", "Only its owners can release an entity.");
        }
    }

    public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
    public delegate void EntityComponentReplaced(IEntity entity, int index, IComponent previousComponent, IComponent newComponent);
    public delegate void EntityEvent(IEntity entity);

    public interface IEntity {
        bool isEnabled { get; }
        int retainCount { get; }
        IAERC aerc { get; }
        bool HasComponent(int index);
        bool HasComponents(int[] indices);
        bool HasAnyComponent(int[] indices);
        IComponent GetComponent(int index);
        void Retain(object owner);
        void Release(object owner);
        void Destroy();
    }

    /// <summary>
    /// Holds one component slot per index of its context. Add/Replace/Remove raise the component
    /// events the context uses to keep its groups current; removed components go back to the
    /// context's per-index pools.
    /// </summary>
    public class Entity : IEntity {
        public event EntityComponentChanged OnComponentAdded;
        public event EntityComponentChanged OnComponentRemoved;
        public event EntityComponentReplaced OnComponentReplaced;
        public event EntityEvent OnEntityReleased;
        public event EntityEvent OnDestroyEntity;

        /// <summary>
        /// Entitas's Entity exposes totalComponents, creationIndex, contextInfo, componentPools,
        /// GetComponents and GetComponentIndices; this stub keeps these values in private fields or
        /// lacks them.
        /// </summary>
        IComponent[] _components;
        Stack<IComponent>[] _pools;
        ContextInfo _contextInfo;
        IAERC _aerc;
        int _creationIndex;
        bool _isEnabled;

        public bool isEnabled { get { return _isEnabled; } }
        public int retainCount { get { return _aerc.retainCount; } }
        public IAERC aerc { get { return _aerc; } }

        internal void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] pools, ContextInfo contextInfo, IAERC aerc) {
            _components = new IComponent[totalComponents];
            _pools = pools;
            _contextInfo = contextInfo;
            _aerc = aerc;
            Reactivate(creationIndex);
        }

        internal void Reactivate(int creationIndex) {
            _creationIndex = creationIndex;
            _isEnabled = true;
        }

        void EnsureEnabled(string action, int index) {
            if (!_isEnabled) throw new EntitasException("Cannot " + action + " component '" + NameOf(index) + "' of " + this + ": the entity is destroyed.", "Do not use an entity after Destroy().");
        }

        public void AddComponent(int index, IComponent component) {
            EnsureEnabled("add", index);
            if (_components[index] != null) throw new EntitasException("Cannot add component '" + NameOf(index) + "' to " + this + ": it is already there.", "Use Replace or check has first.");
            _components[index] = component;
            if (OnComponentAdded != null) OnComponentAdded(this, index, component);
        }

        public void RemoveComponent(int index) {
            EnsureEnabled("remove", index);
            if (_components[index] == null) throw new EntitasException("Cannot remove component '" + NameOf(index) + "' from " + this + ": it is not there.", "Check has first.");
            Swap(index, null);
        }

        public void ReplaceComponent(int index, IComponent component) {
            EnsureEnabled("replace", index);
            if (_components[index] != null) Swap(index, component);
            else if (component != null) AddComponent(index, component);
        }

        void Swap(int index, IComponent replacement) {
            var previous = _components[index];
            if (replacement == previous) {
                if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, replacement);
                return;
            }
            _components[index] = replacement;
            if (replacement != null) {
                if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, replacement);
            } else if (OnComponentRemoved != null) {
                OnComponentRemoved(this, index, previous);
            }
            GetComponentPool(index).Push(previous);
        }

        public IComponent GetComponent(int index) {
            var component = _components[index];
            if (component == null) throw new EntitasException("Cannot get component '" + NameOf(index) + "' from " + this + ": it is not there.", "Check has first.");
            return component;
        }

        public bool HasComponent(int index) { return _components[index] != null; }

        public bool HasComponents(int[] indices) {
            foreach (var i in indices) if (_components[i] == null) return false;
            return true;
        }

        public bool HasAnyComponent(int[] indices) {
            foreach (var i in indices) if (_components[i] != null) return true;
            return false;
        }

        public void RemoveAllComponents() {
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) Swap(i, null);
            }
        }

        public Stack<IComponent> GetComponentPool(int index) {
            return _pools[index] ?? (_pools[index] = new Stack<IComponent>());
        }

        public IComponent CreateComponent(int index, Type type) {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? pool.Pop() : (IComponent)Activator.CreateInstance(type);
        }

        public T CreateComponent<T>(int index) where T : new() {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        public void Retain(object owner) { _aerc.Retain(owner); }

        public void Release(object owner) {
            _aerc.Release(owner);
            if (_aerc.retainCount == 0 && OnEntityReleased != null) OnEntityReleased(this);
        }

        /// <summary>Asks the context to destroy this entity: all components go, then the context lets go of it.</summary>
        public void Destroy() {
            if (!_isEnabled) throw new EntitasException("Cannot destroy " + this + ": it is already destroyed.", null);
            if (OnDestroyEntity != null) OnDestroyEntity(this);
        }

        /// <summary>Called by the context: disables the entity and strips its components (groups see them removed).</summary>
        internal void InternalDestroy() {
            _isEnabled = false;
            RemoveAllComponents();
            OnComponentAdded = null;
            OnComponentRemoved = null;
            OnComponentReplaced = null;
            OnDestroyEntity = null;
        }

        internal void ClearReleasedHandlers() { OnEntityReleased = null; }

        string NameOf(int index) {
            var names = _contextInfo != null ? _contextInfo.componentNames : null;
            return names != null && index >= 0 && index < names.Length ? names[index] : index.ToString();
        }

        public override string ToString() {
            var sb = new StringBuilder("Entity_").Append(_creationIndex).Append('(');
            bool first = true;
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] == null) continue;
                if (!first) sb.Append(", ");
                sb.Append(NameOf(i));
                first = false;
            }
            return sb.Append(')').ToString();
        }
    }

    public static class CollectionExtension {
        /// <summary>The one entity of the collection; throws unless there is exactly one.</summary>
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection) where TEntity : class, IEntity {
            if (collection.Count != 1) throw new EntitasException("Expected exactly one entity but found " + collection.Count + ".", "Use this only where exactly one entity is collected.");
            foreach (var e in collection) return e;
            return null;
        }
    }
}
