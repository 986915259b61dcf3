// Replacement for Entitas's matchers (IMatcher<TEntity>, AllOf/AnyOf/NoneOf, Matcher<TEntity>), written from how this game calls it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Entitas {

    public interface IMatcher<TEntity> where TEntity : class, IEntity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface INoneOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity {
        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity {
        /// <summary>
        /// Entitas's matchers also take plain component indices in AnyOf and NoneOf; this stub
        /// accepts only matchers that each cover one component.
        /// </summary>
        IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers);
    }

    /// <summary>
    /// Matches entities that have all of, any of and none of given component indices. Two matchers
    /// with the same indices are equal, so a context hands out one group for both. AnyOf/NoneOf on
    /// a matcher return a new matcher and leave the original as it is.
    /// </summary>
    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity {
        static readonly int[] None = new int[0];

        int[] _allOf = None, _anyOf = None, _noneOf = None, _indices;
        int _hash;

        public string[] componentNames { get; set; }

        public int[] indices {
            get { return _indices ?? (_indices = Distinct(_allOf.Concat(_anyOf).Concat(_noneOf))); }
        }

        Matcher() { }

        static int[] Distinct(IEnumerable<int> indices) { return indices.Distinct().OrderBy(i => i).ToArray(); }

        static int[] IndicesOf(IMatcher<TEntity>[] matchers, out string[] names) {
            names = null;
            var result = new int[matchers.Length];
            for (int i = 0; i < matchers.Length; i++) {
                if (matchers[i].indices.Length != 1) throw new EntitasException("A matcher passed to AllOf/AnyOf/NoneOf must cover exactly one component, not " + matchers[i] + ".", "Combine indices instead.");
                result[i] = matchers[i].indices[0];
                var m = matchers[i] as Matcher<TEntity>;
                if (names == null && m != null) names = m.componentNames;
            }
            return result;
        }

        /// <summary>
        /// Copies this matcher's three index sets into a new matcher for set to change. Entitas
        /// instead sets the any-of or none-of indices on the same matcher and returns it, so a
        /// caller still holding the first matcher sees it unchanged here but changed in Entitas.
        /// </summary>
        Matcher<TEntity> With(Action<Matcher<TEntity>> set, string[] names) {
            var m = new Matcher<TEntity> { _allOf = _allOf, _anyOf = _anyOf, _noneOf = _noneOf, componentNames = componentNames ?? names };
            set(m);
            return m;
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
            return new Matcher<TEntity> { _allOf = Distinct(indices) };
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
            string[] names;
            var m = (Matcher<TEntity>)AllOf(IndicesOf(matchers, out names));
            m.componentNames = names;
            return m;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
            return new Matcher<TEntity> { _anyOf = Distinct(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
            string[] names;
            var m = (Matcher<TEntity>)AnyOf(IndicesOf(matchers, out names));
            m.componentNames = names;
            return m;
        }

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params IMatcher<TEntity>[] matchers) {
            string[] names;
            var ids = IndicesOf(matchers, out names);
            return With(m => m._anyOf = Distinct(ids), names);
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers) {
            string[] names;
            var ids = IndicesOf(matchers, out names);
            return With(m => m._noneOf = Distinct(ids), names);
        }

        public bool Matches(TEntity entity) {
            return entity.HasComponents(_allOf)
                && (_anyOf.Length == 0 || entity.HasAnyComponent(_anyOf))
                && !entity.HasAnyComponent(_noneOf);
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            return other != null && _allOf.SequenceEqual(other._allOf) && _anyOf.SequenceEqual(other._anyOf) && _noneOf.SequenceEqual(other._noneOf);
        }

        public override int GetHashCode() {
            if (_hash == 0) {
                int h = 17;
                foreach (var i in _allOf) h = h * 31 + i;
                h = h * 31 + 1;
                foreach (var i in _anyOf) h = h * 31 + i;
                h = h * 31 + 2;
                foreach (var i in _noneOf) h = h * 31 + i;
                _hash = h == 0 ? 1 : h;
            }
            return _hash;
        }

        public override string ToString() {
            var sb = new StringBuilder();
            Append(sb, "AllOf", _allOf);
            Append(sb, "AnyOf", _anyOf);
            Append(sb, "NoneOf", _noneOf);
            return sb.ToString();
        }

        void Append(StringBuilder sb, string kind, int[] ids) {
            if (ids.Length == 0) return;
            if (sb.Length > 0) sb.Append('.');
            sb.Append(kind).Append('(');
            for (int i = 0; i < ids.Length; i++) {
                if (i > 0) sb.Append(", ");
                var n = componentNames;
                sb.Append(n != null && ids[i] < n.Length ? n[ids[i]] : ids[i].ToString());
            }
            sb.Append(')');
        }
    }
}
