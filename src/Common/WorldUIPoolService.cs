/*
 * Pools world-space UI objects by hiding them instead of destroying them. Destroy sets the
 * object's CanvasGroup alpha to 0 and queues it. Create reuses a queued object made from the same
 * prefab, with alpha back at 1, or instantiates a new one under a shared root. A dictionary maps
 * each instance to its prefab, so one queue holds many prefab kinds. Both methods read the
 * CanvasGroup through the component cache.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    public class WorldUIPoolService : ObjectPoolService
    {
        [Inject] private ComponentCache _componentCache;

        private Transform _root;
        private Queue<GameObject> _pool;
        private Dictionary<GameObject, GameObject> _prefabs;

        public WorldUIPoolService()
        {
            // The root object is created in the scene as soon as the service is constructed.
            GameObject root = new GameObject("World UI Pool");
            _root = root.transform;
            _pool = new Queue<GameObject>();
            _prefabs = new Dictionary<GameObject, GameObject>();
        }

        public GameObject Create(GameObject prefab)
        {
            return Create(prefab, Vector3.zero, Quaternion.identity);
        }

        public GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            // Looks at the front item and moves non-matching items to the back, over at most one
            // pass. For queue A1, B, A2 and a request for B, A1 goes to the back, B is returned,
            // and A2, A1 remain.
            for (int i = 0; i < _pool.Count; i++)
            {
                // A reused object keeps its last position and rotation; the passed values apply
                // only to new instances.
                if (_prefabs.TryGetValue(_pool.Peek(), out GameObject source) && source == prefab)
                    return GetFromPool();
                _pool.Enqueue(_pool.Dequeue());
            }

            return InternalCreate(prefab, position, rotation);
        }

        private GameObject GetFromPool()
        {
            GameObject obj = _pool.Dequeue();
            var canvasGroup = _componentCache.GetComponent<CanvasGroup>(obj);
            canvasGroup.alpha = 1;
            return obj;
        }

        private GameObject InternalCreate(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            GameObject brick = Object.Instantiate(prefab, position, rotation);
            brick.transform.SetParent(_root);
            // Only instances made here are in the map, so any other object passed to Destroy is
            // queued but never reused.
            _prefabs[brick] = prefab;
            return brick;
        }

        public void Destroy(GameObject obj)
        {
            var canvasGroup = _componentCache.GetComponent<CanvasGroup>(obj);
            canvasGroup.alpha = 0;
            _pool.Enqueue(obj);
        }

        /// <summary>
        /// All instances are created before any is released, so Create never reuses one made in
        /// this call. With 2 of this prefab already pooled, count 5 gives 2 reused and 3 new.
        /// </summary>
        public void Prewarm(GameObject prefab, int count)
        {
            List<GameObject> list = new List<GameObject>();
            for (int i = 0; i < count; i++)
                list.Add(Create(prefab));

            foreach (GameObject obj in list)
                Destroy(obj);
        }

        public void Prewarm(PrewarmConfig prewarmConfig)
        {
        }
    }
}
