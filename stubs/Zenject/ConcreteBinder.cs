// Replacement for Zenject's fluent binding chain (To, WithId, From…, As…, When…, NonLazy), written from how this game's installers call it.
using System;

namespace Zenject
{
    internal enum BindingSource { New, Instance, ComponentInHierarchy }

    internal class Binding
    {
        public Type Contract;
        public Type Concrete;
        public object Id;
        public BindingSource Source;
        public object Instance;
        public bool IncludeInactive;
        public bool Single;
        public bool NonLazy;
        public Type WhenInjectedInto;
    }

    public class ConcreteBinder
    {
        internal readonly Binding Binding;

        internal ConcreteBinder(Binding binding)
        {
            Binding = binding;
        }

        public ConcreteBinder To<TConcrete>()
        {
            Binding.Concrete = typeof(TConcrete);
            return this;
        }

        public ConcreteBinder WithId(object id)
        {
            Binding.Id = id;
            return this;
        }

        public ConcreteBinder FromInstance(object instance)
        {
            Binding.Source = BindingSource.Instance;
            Binding.Instance = instance;
            return this;
        }

        // Finds the first component of the concrete type under the container's scene roots.
        public ConcreteBinder FromComponentInHierarchy(bool includeInactive)
        {
            Binding.Source = BindingSource.ComponentInHierarchy;
            Binding.IncludeInactive = includeInactive;
            return this;
        }

        // A component is added to a new GameObject of its own, as a bound component type always is here.
        public ConcreteBinder FromNewComponentOnNewGameObject()
        {
            Binding.Source = BindingSource.New;
            return this;
        }

        public ConcreteBinder AsSingle()
        {
            Binding.Single = true;
            return this;
        }

        public ConcreteBinder AsTransient()
        {
            Binding.Single = false;
            return this;
        }

        public ConcreteBinder WhenInjectedInto<T>()
        {
            Binding.WhenInjectedInto = typeof(T);
            return this;
        }

        // The instance is made when the scene context finishes installing.
        public ConcreteBinder NonLazy()
        {
            Binding.NonLazy = true;
            return this;
        }
    }
}
