/*
 * Pools instances of a single prefab for scrolled lists, and SetPrefab must be called before
 * anything is created. GetOrCreate reuses a pooled object or instantiates and injects a new one as
 * the last sibling under the prefab's parent. Destroy deactivates an object and queues it for
 * reuse instead of destroying it. Prewarm fills the pool in advance.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class ScrolledListItemFactory
    {
        private readonly DiContainer _container;

        private Queue<GameObject> _pool;
        private GameObject _prefab;

        /// <summary>
        /// Maps the instance ID of every object this factory created to its transform, so reused
        /// objects can be reordered without a component lookup.
        /// </summary>
        private Dictionary<int, Transform> _transformsCache;

        public ScrolledListItemFactory(DiContainer container)
        {
            _container = container;
            _pool = new Queue<GameObject>();
            _transformsCache = new Dictionary<int, Transform>();
        }

        public void SetPrefab(GameObject prefab)
        {
            _prefab = prefab;
        }

        public GameObject GetOrCreate()
        {
            GameObject result;

            if (_pool.Count > 0)
            {
                result = _pool.Dequeue();
                // A reused object moves to the end of the sibling list, so it appears in the same
                // position a newly created one would.
                _transformsCache[result.GetInstanceID()].SetAsLastSibling();
            }
            else
            {
                result = Create();
            }

            result.SetActive(true);

            return result;
        }

        private GameObject Create()
        {
            var go = Object.Instantiate(_prefab);
            var trans = go.transform;
            _transformsCache.Add(go.GetInstanceID(), trans);
            _container.InjectGameObject(go);
            // Instances become siblings of the prefab, so the prefab has to sit inside the list
            // container.
            go.transform.SetParent(_prefab.transform.parent, false);
            trans.SetAsLastSibling();
            return go;
        }

        public void Prewarm(int count)
        {
            for (int i = 0; i < count; i++)
            {
                var obj = Create();
                // Each prewarmed object is created, injected and immediately pooled as inactive;
                // Prewarm(5) leaves five objects ready.
                Destroy(obj);
            }
        }

        public void Destroy(GameObject gameObject)
        {
            gameObject.SetActive(false);
            _pool.Enqueue(gameObject);
        }
    }
}
