// Replacement for Entitas's systems (ISystem kinds, ReactiveSystem, MultiReactiveSystem, Systems, Feature), written from how this game calls it.
using System.Collections.Generic;

namespace Entitas {

    public interface ISystem { }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface ICleanupSystem : ISystem { void Cleanup(); }
    public interface ITearDownSystem : ISystem { void TearDown(); }

    /// <summary>
    /// Entitas's reactive systems also have Activate, to start collecting again after Deactivate;
    /// this stub has no such member.
    /// </summary>
    public interface IReactiveSystem : IExecuteSystem {
        void Deactivate();
        void Clear();
    }

    /// <summary>
    /// On Execute, runs the subclass on the collected entities that pass Filter, then clears the
    /// collector. The entities stay retained while the subclass runs.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) { _collector = GetTrigger(context); }
        protected ReactiveSystem(ICollector<TEntity> collector) { _collector = collector; }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Deactivate() { _collector.Deactivate(); }
        public void Clear() { _collector.ClearCollectedEntities(); }

        public void Execute() {
            if (_collector.count == 0) return;
            foreach (var e in _collector.collectedEntities) {
                if (Filter(e)) {
                    e.Retain(this);
                    _buffer.Add(e);
                }
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try {
                Execute(_buffer);
            } finally {
                foreach (var e in _buffer) e.Release(this);
                _buffer.Clear();
            }
        }

        public override string ToString() { return "ReactiveSystem(" + GetType().Name + ")"; }
    }

    /// <summary>A reactive system fed by several collectors, possibly of different contexts.</summary>
    public abstract class MultiReactiveSystem<TEntity, TContexts> : IReactiveSystem
        where TEntity : class, IEntity where TContexts : class, IContexts {
        readonly ICollector[] _collectors;
        readonly HashSet<TEntity> _collected = new HashSet<TEntity>();
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected MultiReactiveSystem(TContexts contexts) { _collectors = GetTrigger(contexts); }

        protected abstract ICollector[] GetTrigger(TContexts contexts);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Deactivate() { foreach (var c in _collectors) c.Deactivate(); }
        public void Clear() { foreach (var c in _collectors) c.ClearCollectedEntities(); }

        public void Execute() {
            foreach (var c in _collectors) {
                if (c.count == 0) continue;
                foreach (var e in c.GetCollectedEntities<TEntity>()) {
                    if (_collected.Add(e) && Filter(e)) {
                        e.Retain(this);
                        _buffer.Add(e);
                    }
                }
                c.ClearCollectedEntities();
            }
            _collected.Clear();
            if (_buffer.Count == 0) return;
            try {
                Execute(_buffer);
            } finally {
                foreach (var e in _buffer) e.Release(this);
                _buffer.Clear();
            }
        }
    }

    /// <summary>Runs its child systems' Initialize/Execute/Cleanup/TearDown in the order they were added.</summary>
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {
        readonly List<IInitializeSystem> _initialize = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _execute = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanup = new List<ICleanupSystem>();
        readonly List<ITearDownSystem> _tearDown = new List<ITearDownSystem>();

        public virtual Systems Add(ISystem system) {
            if (system is IInitializeSystem i) _initialize.Add(i);
            if (system is IExecuteSystem e) _execute.Add(e);
            if (system is ICleanupSystem c) _cleanup.Add(c);
            if (system is ITearDownSystem t) _tearDown.Add(t);
            return this;
        }

        public void Initialize() { foreach (var s in _initialize) s.Initialize(); }
        public void Execute() { foreach (var s in _execute) s.Execute(); }
        public void Cleanup() { foreach (var s in _cleanup) s.Cleanup(); }
        public void TearDown() { foreach (var s in _tearDown) s.TearDown(); }

        public void DeactivateReactiveSystems() {
            foreach (var s in _execute) {
                if (s is IReactiveSystem r) r.Deactivate();
                if (s is Systems n) n.DeactivateReactiveSystems();
            }
        }

        public void ClearReactiveSystems() {
            foreach (var s in _execute) {
                if (s is IReactiveSystem r) r.Clear();
                if (s is Systems n) n.ClearReactiveSystems();
            }
        }
    }
}

/// <summary>A named group of systems (the name is for the reader; the systems run as in Systems).</summary>
public class Feature : Entitas.Systems {
    public Feature() { }
    /// <summary>
    /// The name is dropped, as in Entitas's Feature when visual debugging is off; with it on in the
    /// editor, Entitas's Feature shows its systems under this name in the Unity hierarchy.
    /// </summary>
    public Feature(string name) { }
}
