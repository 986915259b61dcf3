// Replacement for Entitas's entity indexes (IEntityIndex, PrimaryEntityIndex, EntityIndex), written from how this game calls it.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IEntityIndex {
        string name { get; }
    }

    /// <summary>Keeps keys for the entities of a group, from the component that put them there.</summary>
    public abstract class AbstractEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity {
        readonly string _name;
        protected readonly IGroup<TEntity> _group;
        protected readonly Func<TEntity, IComponent, TKey> _getKey;

        protected AbstractEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
            _name = name;
            _group = group;
            _getKey = getKey;
            // Entities already in the group are keyed from the group's single component when it has one.
            var ids = group.matcher.indices;
            foreach (var e in group) AddEntity(e, ids.Length == 1 ? e.GetComponent(ids[0]) : null);
            // Entitas subscribes in Activate() and can Deactivate an index, which clears it. This
            // stub subscribes once, through lambdas, and has no way to unsubscribe.
            group.OnEntityAdded += (g, e, i, c) => AddEntity(e, c);
            group.OnEntityRemoved += (g, e, i, c) => RemoveEntity(e, c);
        }

        public string name { get { return _name; } }

        protected abstract void AddEntity(TEntity entity, IComponent component);
        protected abstract void RemoveEntity(TEntity entity, IComponent component);

        public override string ToString() { return _name; }
    }

    /// <summary>One entity per key; a second entity with a taken key throws.</summary>
    public class PrimaryEntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {
        Dictionary<TKey, TEntity> _index;

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
            : base(name, group, getKey) { }

        Dictionary<TKey, TEntity> Index { get { return _index ?? (_index = new Dictionary<TKey, TEntity>()); } }

        /// <summary>
        /// Entitas's primary and multi-key indexes also retain each entity they add, with the index
        /// as owner, and release it on removal. Neither index in this stub does, so indexing never
        /// changes retainCount.
        /// </summary>
        protected override void AddEntity(TEntity entity, IComponent component) {
            var key = _getKey(entity, component);
            if (Index.ContainsKey(key)) throw new EntitasException("Entity index '" + name + "' already has an entity for key '" + key + "'.", "Keys of a primary entity index must be unique.");
            Index.Add(key, entity);
        }

        protected override void RemoveEntity(TEntity entity, IComponent component) {
            Index.Remove(_getKey(entity, component));
        }

        public TEntity GetEntity(TKey key) {
            TEntity entity;
            return Index.TryGetValue(key, out entity) ? entity : null;
        }
    }

    /// <summary>Any number of entities per key.</summary>
    public class EntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity {
        Dictionary<TKey, HashSet<TEntity>> _index;

        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
            : base(name, group, getKey) { }

        public HashSet<TEntity> GetEntities(TKey key) {
            if (_index == null) _index = new Dictionary<TKey, HashSet<TEntity>>();
            HashSet<TEntity> set;
            if (!_index.TryGetValue(key, out set)) {
                set = new HashSet<TEntity>();
                _index.Add(key, set);
            }
            return set;
        }

        protected override void AddEntity(TEntity entity, IComponent component) { GetEntities(_getKey(entity, component)).Add(entity); }
        protected override void RemoveEntity(TEntity entity, IComponent component) { GetEntities(_getKey(entity, component)).Remove(entity); }
    }
}
