// Replacement for Zenject's DiContainer: bindings, constructor/field/method injection, List<T> requests, queued and NonLazy objects, written from how this game calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zenject
{
    public class DiContainer
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly List<Binding> _bindings = new List<Binding>();
        private readonly List<object> _queue = new List<object>();
        // AsSingle instances: one per concrete type made with new, one per binding found in the scene.
        private readonly Dictionary<object, object> _singles = new Dictionary<object, object>();
        private readonly HashSet<object> _injected = new HashSet<object>(ReferenceEqualityComparer.Instance);
        private bool _installed;

        // The scene searched by FromComponentInHierarchy; set by the SceneContext that owns the container.
        internal Scene? Scene;

        public ConcreteBinder Bind<TContract>()
        {
            var binding = new Binding { Contract = typeof(TContract), Concrete = typeof(TContract) };
            _bindings.Add(binding);
            return new ConcreteBinder(binding);
        }

        // Binds under the static type T, as the caller declared it.
        public ConcreteBinder BindInstance<T>(T instance)
        {
            var binder = Bind<T>().FromInstance(instance);
            // A bound instance is injected when first resolved, or when the queue is flushed.
            QueueForInject(instance);
            return binder;
        }

        public void UnbindAll()
        {
            _bindings.Clear();
            _singles.Clear();
        }

        // Injected after all installers ran (right away once the context has finished installing).
        public void QueueForInject(object instance)
        {
            if (instance == null || instance.GetType().IsValueType) return;
            if (_installed) EnsureInjected(instance);
            else _queue.Add(instance);
        }

        public void Inject(object injectable)
        {
            Inject(injectable, null);
        }

        public void Inject(object injectable, IEnumerable<object> extraArgs)
        {
            _injected.Add(injectable);
            // Extra arguments that no member takes are dropped here, whereas Zenject throws when
            // arguments it was passed go unused.
            InjectMembers(injectable, extraArgs == null ? null : extraArgs.ToList());
        }

        // Injects every MonoBehaviour on the GameObject and its children, active or not.
        public void InjectGameObject(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
            {
                Inject(behaviour);
            }
        }

        internal void EnsureInjected(object instance)
        {
            if (instance == null || instance.GetType().IsValueType || _injected.Contains(instance)) return;
            Inject(instance);
        }

        internal void FlushQueue()
        {
            _installed = true;
            var queued = _queue.ToList();
            _queue.Clear();
            foreach (var instance in queued) EnsureInjected(instance);
        }

        internal void CreateNonLazy()
        {
            foreach (var binding in _bindings.Where(b => b.NonLazy).ToList())
            {
                Provide(binding);
            }
        }

        private void InjectMembers(object target, List<object> extraArgs)
        {
            var type = target.GetType();
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);

            // Fields of every level first, base class first; then the methods, base class first.
            foreach (var t in chain)
            {
                // Only fields are set here, whereas Zenject also fills properties marked [Inject].
                foreach (var field in t.GetFields(Members))
                {
                    var attr = field.GetCustomAttribute<InjectAttribute>();
                    if (attr != null) field.SetValue(target, Resolve(field.FieldType, attr.Id, false, type, extraArgs));
                }
            }
            foreach (var t in chain)
            {
                foreach (var method in t.GetMethods(Members))
                {
                    if (method.GetCustomAttribute<InjectAttribute>() == null) continue;
                    method.Invoke(target, ResolveParameters(method.GetParameters(), type, extraArgs));
                }
            }
        }

        private object[] ResolveParameters(ParameterInfo[] parameters, Type injectedInto, List<object> extraArgs)
        {
            var args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                var p = parameters[i];
                args[i] = Resolve(p.ParameterType, null, p.HasDefaultValue, injectedInto, extraArgs);
                if (args[i] == null && p.HasDefaultValue) args[i] = p.DefaultValue;
            }
            return args;
        }

        private object Resolve(Type type, object id, bool optional, Type injectedInto, List<object> extraArgs)
        {
            if (id == null && extraArgs != null)
            {
                var extra = extraArgs.FirstOrDefault(a => type.IsInstanceOfType(a));
                if (extra != null)
                {
                    extraArgs.Remove(extra);
                    return extra;
                }
            }
            if (type == typeof(DiContainer) && id == null) return this;

            var matches = Matches(type, id, injectedInto);
            if (matches.Count == 1) return Provide(matches[0]);
            if (matches.Count > 1)
                throw new InvalidOperationException($"Zenject: {matches.Count} bindings match {Describe(type, id)} injected into {injectedInto?.Name}");

            // A List<T> that is not bound itself gets every binding of T (possibly none).
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var element = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                foreach (var binding in Matches(element, id, injectedInto)) list.Add(Provide(binding));
                return list;
            }
            if (optional) return type.IsValueType ? Activator.CreateInstance(type) : null;
            throw new InvalidOperationException($"Zenject: no binding for {Describe(type, id)} injected into {injectedInto?.Name}");
        }

        private static string Describe(Type type, object id)
        {
            return id == null ? type.Name : $"{type.Name} with id \"{id}\"";
        }

        private List<Binding> Matches(Type type, object id, Type injectedInto)
        {
            return _bindings.Where(b => b.Contract == type && Equals(b.Id, id)
                && (b.WhenInjectedInto == null || (injectedInto != null && b.WhenInjectedInto.IsAssignableFrom(injectedInto)))).ToList();
        }

        private object Provide(Binding binding)
        {
            if (binding.Source == BindingSource.Instance)
            {
                EnsureInjected(binding.Instance);
                return binding.Instance;
            }
            object cached;
            if (binding.Single && _singles.TryGetValue(SingleKey(binding), out cached)) return cached;

            if (binding.Source == BindingSource.ComponentInHierarchy)
            {
                var found = FindInScene(binding.Concrete, binding.IncludeInactive);
                if (found == null) throw new InvalidOperationException($"Zenject: no {binding.Concrete.Name} found in the scene for {binding.Contract.Name}");
                Cache(binding, found);
                EnsureInjected(found);
                return found;
            }
            return Create(binding);
        }

        private void Cache(Binding binding, object instance)
        {
            if (binding.Single) _singles[SingleKey(binding)] = instance;
        }

        private static object SingleKey(Binding binding)
        {
            return binding.Source == BindingSource.New ? binding.Concrete : binding;
        }

        private object Create(Binding binding)
        {
            var type = binding.Concrete;
            object instance;
            if (typeof(Component).IsAssignableFrom(type))
            {
                // A component has no usable constructor: it is added to a new GameObject of its own.
                instance = new GameObject(type.Name).AddComponent(type);
            }
            else
            {
                var ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .OrderByDescending(c => c.IsPublic).ThenByDescending(c => c.GetParameters().Length).FirstOrDefault();
                if (ctor == null) throw new InvalidOperationException($"Zenject: {type.Name} has no constructor");
                instance = ctor.Invoke(ResolveParameters(ctor.GetParameters(), type, null));
            }
            // Cached before member injection, so members that ask for this binding get this object.
            Cache(binding, instance);
            Inject(instance);
            return instance;
        }

        private Component FindInScene(Type type, bool includeInactive)
        {
            var scene = Scene ?? SceneManager.GetActiveScene();
            foreach (var root in scene.GetRootGameObjects())
            {
                if (!includeInactive && !root.activeInHierarchy) continue;
                var found = root.GetComponentsInChildren<Component>(includeInactive).FirstOrDefault(c => type.IsInstanceOfType(c));
                if (found != null) return found;
            }
            return null;
        }
    }
}
