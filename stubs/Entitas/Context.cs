// Replacement for Entitas's contexts (IContext, IContext<TEntity>, Context<TEntity>, IContexts), written from how this game calls it.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IContexts { }

    public interface IContext {
        ContextInfo contextInfo { get; }
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    /// <summary>
    /// Creates and reuses entities, and keeps one group per distinct matcher current as their
    /// components change. A destroyed entity is reused only once every owner has released it.
    /// </summary>
    public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity {
        readonly int _totalComponents;
        readonly int _startCreationIndex;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Stack<IComponent>[] _componentPools;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly HashSet<TEntity> _retainedEntities = new HashSet<TEntity>();
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        readonly EntityComponentChanged _onAddedOrRemoved;
        readonly EntityComponentReplaced _onReplaced;
        readonly EntityEvent _onReleased;
        readonly EntityEvent _onDestroy;
        int _creationIndex;
        TEntity[] _entitiesCache;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory) {
            _totalComponents = totalComponents;
            _startCreationIndex = startCreationIndex;
            _creationIndex = startCreationIndex;
            _contextInfo = contextInfo;
            _aercFactory = aercFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
            _onAddedOrRemoved = UpdateGroupsAddedOrRemoved;
            _onReplaced = UpdateGroupsReplaced;
            _onReleased = OnReleased;
            _onDestroy = OnDestroy;
        }

        public ContextInfo contextInfo { get { return _contextInfo; } }

        /// <summary>
        /// Entitas raises OnEntityCreated here. This stub declares no context events: none for
        /// creation, OnEntityWillBeDestroyed, OnEntityDestroyed or OnGroupCreated. So nothing
        /// outside can observe entities being made or destroyed, or groups being created.
        /// </summary>
        public TEntity CreateEntity() {
            TEntity entity;
            if (_reusableEntities.Count > 0) {
                entity = _reusableEntities.Pop();
                AsEntity(entity).Reactivate(_creationIndex++);
            } else {
                entity = Activator.CreateInstance<TEntity>();
                AsEntity(entity).Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
            }
            var e = AsEntity(entity);
            _entities.Add(entity);
            entity.Retain(this);
            _entitiesCache = null;
            e.OnComponentAdded += _onAddedOrRemoved;
            e.OnComponentRemoved += _onAddedOrRemoved;
            e.OnComponentReplaced += _onReplaced;
            e.OnEntityReleased += _onReleased;
            e.OnDestroyEntity += _onDestroy;
            return entity;
        }

        static Entity AsEntity(TEntity entity) { return (Entity)(object)entity; }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public TEntity[] GetEntities(IMatcher<TEntity> matcher) { return GetGroup(matcher).GetEntities(); }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            Group<TEntity> group;
            if (_groups.TryGetValue(matcher, out group)) return group;
            group = new Group<TEntity>(matcher);
            foreach (var entity in GetEntities()) group.HandleSilently(entity);
            _groups.Add(matcher, group);
            foreach (var index in matcher.indices) {
                var list = _groupsForIndex[index] ?? (_groupsForIndex[index] = new List<Group<TEntity>>());
                list.Add(group);
            }
            return group;
        }

        // Membership is settled in every group first, then the events go out, so a handler sees
        // all groups already current.
        void UpdateGroupsAddedOrRemoved(IEntity entity, int index, IComponent component) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)entity;
            var due = new List<KeyValuePair<Group<TEntity>, GroupEvent>>(groups.Count);
            for (int i = 0; i < groups.Count; i++) {
                var e = groups[i].HandleSilently(tEntity);
                if (e.HasValue) due.Add(new KeyValuePair<Group<TEntity>, GroupEvent>(groups[i], e.Value));
            }
            foreach (var pair in due) pair.Key.Dispatch(pair.Value, tEntity, index, component);
        }

        void UpdateGroupsReplaced(IEntity entity, int index, IComponent previous, IComponent current) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var tEntity = (TEntity)entity;
            foreach (var group in groups.ToArray()) group.Update(tEntity, index, previous, current);
        }

        void OnDestroy(IEntity entity) {
            var tEntity = (TEntity)entity;
            // Entitas throws when the entity does not belong to this context. Here the result of
            // Remove is not checked, and destruction goes on either way.
            _entities.Remove(tEntity);
            _entitiesCache = null;
            AsEntity(tEntity).InternalDestroy();
            if (entity.retainCount == 1) {
                AsEntity(tEntity).ClearReleasedHandlers();
                entity.Release(this);
                _reusableEntities.Push(tEntity);
            } else {
                _retainedEntities.Add(tEntity);
                entity.Release(this);
            }
        }

        void OnReleased(IEntity entity) {
            if (entity.isEnabled) throw new EntitasException("Entity " + entity + " was released by every owner but is not destroyed.", "Only release what you retained.");
            var tEntity = (TEntity)entity;
            AsEntity(tEntity).ClearReleasedHandlers();
            _retainedEntities.Remove(tEntity);
            _reusableEntities.Push(tEntity);
        }

        public void DestroyAllEntities() {
            foreach (var entity in GetEntities()) entity.Destroy();
            // Entitas throws after this clearing when destroyed entities are still retained
            // elsewhere. The stub throws nothing and keeps them in the retained set until their
            // last owner releases them.
            _entities.Clear();
            _entitiesCache = null;
        }

        /// <summary>
        /// Destroys every entity and restarts the creation index; groups and entity indexes stay.
        /// Entities still retained elsewhere are reused once they are released.
        /// </summary>
        public void Reset() {
            DestroyAllEntities();
            _creationIndex = _startCreationIndex;
        }

        public void AddEntityIndex(IEntityIndex entityIndex) {
            if (_entityIndices.ContainsKey(entityIndex.name)) throw new EntitasException("Cannot add entity index '" + entityIndex.name + "' to " + this + ": the name is taken.", null);
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name) {
            IEntityIndex index;
            if (!_entityIndices.TryGetValue(name, out index)) throw new EntitasException("Cannot get entity index '" + name + "' from " + this + ": it does not exist.", null);
            return index;
        }

        public override string ToString() { return _contextInfo.name; }
    }
}
