// Replacement for Entitas's groups (IGroup<TEntity>, Group<TEntity>, GroupEvent), written from how this game calls it.
using System.Collections;
using System.Collections.Generic;

namespace Entitas {

    public enum GroupEvent { Added, Removed, AddedOrRemoved }

    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : class, IEntity;

    public interface IGroup<TEntity> : IEnumerable<TEntity> where TEntity : class, IEntity {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;
        int count { get; }
        IMatcher<TEntity> matcher { get; }
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
    }

    /// <summary>
    /// The entities of a context that match a matcher, kept current by the context as components
    /// change. Enumerating walks a snapshot, like GetEntities().
    /// </summary>
    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {
        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _cache;

        public Group(IMatcher<TEntity> matcher) { _matcher = matcher; }

        public int count { get { return _entities.Count; } }
        public IMatcher<TEntity> matcher { get { return _matcher; } }

        /// <summary>Updates membership without events; returns the event that is due (or null).</summary>
        internal GroupEvent? HandleSilently(TEntity entity) {
            if (entity.isEnabled && _matcher.Matches(entity)) {
                if (!_entities.Add(entity)) return null;
                _cache = null;
                return GroupEvent.Added;
            }
            if (!_entities.Remove(entity)) return null;
            _cache = null;
            return GroupEvent.Removed;
        }

        internal void Dispatch(GroupEvent e, TEntity entity, int index, IComponent component) {
            var handler = e == GroupEvent.Added ? OnEntityAdded : OnEntityRemoved;
            if (handler != null) handler(this, entity, index, component);
        }

        /// <summary>A replaced component is seen as removed (old) and added (new).</summary>
        internal void Update(TEntity entity, int index, IComponent previous, IComponent current) {
            if (!_entities.Contains(entity)) return;
            if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previous);
            if (OnEntityAdded != null) OnEntityAdded(this, entity, index, current);
        }

        public TEntity[] GetEntities() {
            if (_cache == null) {
                _cache = new TEntity[_entities.Count];
                _entities.CopyTo(_cache);
            }
            return _cache;
        }

        public List<TEntity> GetEntities(List<TEntity> buffer) {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        /// <summary>Null when the group is empty; throws when it holds more than one entity.</summary>
        public TEntity GetSingleEntity() {
            if (_entities.Count == 0) return null;
            if (_entities.Count > 1) throw new EntitasException("Cannot get the single entity from " + this + ": it holds " + _entities.Count + " entities.", "Make sure only one entity matches " + _matcher + ".");
            foreach (var e in _entities) return e;
            return null;
        }

        public IEnumerator<TEntity> GetEnumerator() { return ((IEnumerable<TEntity>)GetEntities()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { return "Group(" + _matcher + ")"; }
    }
}
