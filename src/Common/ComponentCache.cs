using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    /// <summary>
    /// Remembers GetComponent results per GameObject and type (a class or an interface), so hot
    /// paths such as trigger callbacks and pooling search each object once. Misses are not kept, and
    /// an entry whose component was destroyed is looked up again.
    /// </summary>
    public class ComponentCache
    {
        private readonly Dictionary<GameObject, Dictionary<Type, object>> _cache =
            new Dictionary<GameObject, Dictionary<Type, object>>();

        public T GetComponent<T>(GameObject go)
        {
            Dictionary<Type, object> components;
            if (!_cache.TryGetValue(go, out components))
            {
                components = new Dictionary<Type, object>();
                _cache[go] = components;
            }

            object cached;
            if (components.TryGetValue(typeof(T), out cached) && !IsDestroyed(cached))
            {
                return (T)cached;
            }

            T component = go.GetComponent<T>();
            if (!IsDestroyed(component))
            {
                components[typeof(T)] = component;
            }

            return component;
        }

        private static bool IsDestroyed(object component)
        {
            // Unity objects that were destroyed compare equal to null.
            var unityObject = component as UnityEngine.Object;
            return component == null || (unityObject is object && unityObject == null);
        }
    }

    public class ComponentCacheInstaller : Installer<ComponentCacheInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<ComponentCache>().AsSingle();
        }
    }
}
