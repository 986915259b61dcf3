// Replacement for Entitas's collectors (ICollector, Collector<TEntity>, TriggerOnEvent, CreateCollector), written from how this game calls it.
using System.Collections.Generic;

namespace Entitas {

    public interface ICollector {
        int count { get; }
        void Deactivate();
        void ClearCollectedEntities();
        IEnumerable<T> GetCollectedEntities<T>() where T : class, IEntity;
    }

    public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity {
        HashSet<TEntity> collectedEntities { get; }
    }

    /// <summary>
    /// Gathers the entities that enter or leave its groups (per GroupEvent) and retains each one
    /// while it stays collected.
    /// </summary>
    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {
        readonly HashSet<TEntity> _collected = new HashSet<TEntity>();
        readonly IGroup<TEntity>[] _groups;
        readonly GroupChanged<TEntity> _onEntity;

        /// <summary>
        /// Entitas subscribes in Activate(), which its constructor calls and which can reattach a
        /// deactivated collector. This stub subscribes only here and has no Activate, so after
        /// Deactivate the collector stays detached.
        /// </summary>
        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents) {
            // Entitas throws a CollectorException for mismatched lengths; this stub throws a plain
            // EntitasException with no hint.
            if (groups.Length != groupEvents.Length) throw new EntitasException("A collector needs one GroupEvent per group.", null);
            _groups = groups;
            _onEntity = Collect;
            for (int i = 0; i < groups.Length; i++) {
                if (groupEvents[i] != GroupEvent.Removed) groups[i].OnEntityAdded += _onEntity;
                if (groupEvents[i] != GroupEvent.Added) groups[i].OnEntityRemoved += _onEntity;
            }
        }

        public HashSet<TEntity> collectedEntities { get { return _collected; } }
        public int count { get { return _collected.Count; } }

        void Collect(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            if (_collected.Add(entity)) entity.Retain(this);
        }

        public void Deactivate() {
            foreach (var g in _groups) {
                g.OnEntityAdded -= _onEntity;
                g.OnEntityRemoved -= _onEntity;
            }
            ClearCollectedEntities();
        }

        public void ClearCollectedEntities() {
            foreach (var e in _collected) e.Release(this);
            _collected.Clear();
        }

        public IEnumerable<T> GetCollectedEntities<T>() where T : class, IEntity {
            foreach (var e in _collected) yield return (T)(object)e;
        }

        public override string ToString() { return "Collector(" + string.Join<IGroup<TEntity>>(", ", _groups) + ")"; }
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent) {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }

        public static TriggerOnEvent<TEntity> AddedOrRemoved<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.AddedOrRemoved);
        }
    }

    public static class CollectorContextExtension {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return context.CreateCollector(new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added));
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity {
            var groups = new IGroup<TEntity>[triggers.Length];
            var events = new GroupEvent[triggers.Length];
            for (int i = 0; i < triggers.Length; i++) {
                groups[i] = context.GetGroup(triggers[i].matcher);
                events[i] = triggers[i].groupEvent;
            }
            return new Collector<TEntity>(groups, events);
        }
    }
}
