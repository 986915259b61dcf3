/*
 * An Entitas Feature that remembers every system added to it, so that one call can inject a
 * Zenject container into the feature and, recursively, into all of its systems. Call
 * IncjectSelfAndChildren after every Add and before any system that relies on [Inject] members
 * executes.
 */
using System.Collections;
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class InjectableFeature : Feature
    {
        private HashSet<ISystem> _allSystems;
        private object[]         _inecjTargs;

        public InjectableFeature()
        {
            InitState();
        }

        public InjectableFeature(string name) : base(name)
        {
            InitState();
        }

        void InitState()
        {
            _allSystems = new HashSet<ISystem>();
            _inecjTargs = new object[] { };
        }

        public override Systems Add(ISystem system)
        {
            var feature = base.Add(system);
            // The set records each system only once even if it is added twice, while base.Add
            // still receives every call.
            if (!_allSystems.Contains(system))
            {
                _allSystems.Add(system);
            }
            return feature;
        }

        public void IncjectSelfAndChildren(DiContainer container)
        {
            container.Inject(this);
            InjectInChilndren(_allSystems, container);
        }

        void InjectInChilndren(IEnumerable collection, DiContainer container)
        {
            foreach (var item in collection)
            {
                var feature = item as InjectableFeature;
                if (feature != null)
                {
                    feature.IncjectSelfAndChildren(container);
                }
                else
                {
                    // Plain systems are injected with no extra arguments, while nested
                    // InjectableFeatures recurse so that their own children are reached too.
                    container.Inject(item, _inecjTargs);
                }
            }
        }
    }
}
