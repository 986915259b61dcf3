using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    /// <summary>
    /// The main ObjectPoolService: one ObjectPool per prefab, each on its own object under the pool
    /// root. Destroy hands an instance back to the pool it came from; objects that no pool made are
    /// destroyed outright, and an instance already back in its pool is left alone.
    /// </summary>
    public class ObjectPoolManager : ObjectPoolService
    {
        private readonly DiContainer _container;
        private readonly Transform _root;
        private readonly Dictionary<GameObject, ObjectPool> _prefab2pool = new Dictionary<GameObject, ObjectPool>();
        private readonly Dictionary<GameObject, ObjectPool> _instance2pool = new Dictionary<GameObject, ObjectPool>();
        private readonly HashSet<GameObject> _handedOut = new HashSet<GameObject>();

        public ObjectPoolManager(DiContainer container, Transform root)
        {
            _container = container;
            _root = root;
        }

        public GameObject Create(GameObject prefab)
        {
            var pool = GetPool(prefab);
            return Create(pool, pool.PrefabTransform.position, pool.PrefabTransform.rotation);
        }

        public GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            return Create(GetPool(prefab), position, rotation);
        }

        public void Destroy(GameObject obj)
        {
            if (_handedOut.Remove(obj))
            {
                _instance2pool[obj].Recycle(obj);
            }
            else if (!_instance2pool.ContainsKey(obj))
            {
                Object.Destroy(obj);
            }
        }

        /// <summary>
        /// Tops the prefab's pool up to count idle instances.
        /// </summary>
        public void Prewarm(GameObject prefab, int count)
        {
            var pool = GetPool(prefab);
            if (count > pool.Count)
            {
                pool.Reserve(count - pool.Count, _instance2pool);
            }
        }

        public void Prewarm(PrewarmConfig prewarmConfig)
        {
            foreach (var prewarm in prewarmConfig.list)
            {
                Prewarm(prewarm.prefab, prewarm.count);
            }
        }

        private GameObject Create(ObjectPool pool, Vector3 position, Quaternion rotation)
        {
            var obj = pool.Instanciate(position, rotation);
            _instance2pool[obj] = pool;
            _handedOut.Add(obj);
            return obj;
        }

        private ObjectPool GetPool(GameObject prefab)
        {
            ObjectPool pool;
            if (!_prefab2pool.TryGetValue(prefab, out pool))
            {
                var poolObject = new GameObject(prefab.name + " Pool");
                poolObject.transform.SetParent(_root, false);
                pool = poolObject.AddComponent<ObjectPool>();
                _container.Inject(pool);
                pool.Prefab = prefab;
                _prefab2pool[prefab] = pool;
            }

            return pool;
        }
    }
}
