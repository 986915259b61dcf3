/*
 * A per-prefab pool of game objects. Instanciate reuses an inactive object from the queue or
 * creates and injects a new one. Recycle deactivates an object and queues it under the pool's
 * transform. Instance transforms are cached by instance id. _highWaterMark counts objects this
 * pool has created, minus those destroyed through Remove.
 */
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace Zalvevex.Common
{
	public class ObjectPool : MonoBehaviour
	{
		private const string START = "Start";

		[Zenject.Inject]
		private readonly Zenject.DiContainer _diContainer;
		private GameObject prefab;
		private Dictionary<int, Transform> _transformCache;
		private Queue<GameObject> pool;
		private Transform _transform;
		private Transform _prefabTransform;
		/// <summary>
		/// Incremented for each new instance, decremented per destroyed pooled object in Remove,
		/// and reset to zero by Clear, even while handed-out objects are still alive.
		/// </summary>
		private int _highWaterMark;

		public GameObject Prefab
		{
			get
			{
				return prefab;
			}

			set
			{
				prefab = value;
				_prefabTransform = prefab.transform;
			}
		}

		public Transform PrefabTransform
		{
			get
			{
				return _prefabTransform;
			}
		}

		public int Count
		{
			get
			{
				return pool.Count;
			}
		}

		public int HighWaterMark
		{
			get
			{
				return _highWaterMark;
			}
		}

		public void Awake()
		{
			pool = new Queue<GameObject>();
			_transform = transform;
			_transformCache = new Dictionary<int, Transform>();
			_highWaterMark = 0;
		}

		/// <summary>
		/// Creates count objects that go straight into the queue and records this pool as their
		/// owner in the shared map.
		/// </summary>
		public void Reserve( int count, Dictionary<GameObject, ObjectPool> instance2pool )
		{
			for ( int i = 0; i < count; i++ )
			{
				GameObject obj = Instanciate( Vector3.zero, Quaternion.identity, true );
				instance2pool[obj] = this;
			}
		}

		/// <summary>
		/// Destroys up to count queued objects only; handed-out objects are untouched. It stops
		/// early once the queue is empty.
		/// </summary>
		public void Remove( int count, Dictionary<GameObject, ObjectPool> instance2pool )
		{
			for ( int i = 0; i < count; i++ )
			{
				if ( pool.Count > 0 )
				{
					GameObject go = pool.Dequeue();
					Object.Destroy( go );
					_highWaterMark--;
				}
				else
				{
					return;
					//Pool is empty
				}
			}
		}

		public GameObject Instanciate( Vector3 position, Quaternion rotation, bool reserve = false )
		{
			GameObject result;
			// A new object is created when the queue is empty or when reserving. Reserving never
			// takes from the queue.
			if ( ( pool.Count < 1 ) || reserve )
			{
				result = Instantiate( prefab, position, rotation );
				_diContainer.InjectGameObject( result );
				if ( reserve )
				{
					// The reserved object is queued before its transform is cached; GetTransform
					// falls back to obj.transform in that case.
					Recycle( result );
				}

				Transform trans = result.transform;
				_transformCache[result.GetInstanceID()] = trans;

				// With worldPositionStays false, the position passed to Instantiate is kept as the
				// local position, so it ends up relative to the pool. For example, with the pool
				// at (10,0,0) and no rotation or scale, (1,0,0) lands at world (11,0,0).
				trans.SetParent( _transform, false );

				_highWaterMark++;
			}
			else
			{
				result = pool.Dequeue();
				Transform trans = GetTransform( result );

				trans.position = position;
				trans.rotation = rotation;

				trans.SetParent( _transform, false );

				// The object is activated before Start is sent, so its scripts are active when
				// they get it again. Receivers are optional.
				result.SetActive( true );

				//The restored object gets Start called again on its scripts
				result.SendMessage( START, SendMessageOptions.DontRequireReceiver );
			}

			return result;
		}

		/// <summary>
		/// Destroys only queued, inactive objects.
		/// </summary>
		public void Clear()
		{
			while ( pool.Count > 0 )
			{
				GameObject go = pool.Dequeue();
				Object.Destroy( go );
			}

			_highWaterMark = 0;
		}

		public void Recycle( GameObject obj )
		{
			obj.SetActive( false );

			Transform trans = GetTransform( obj );

			trans.SetParent( _transform, false );

			pool.Enqueue( obj );
		}

		/// <summary>
		/// Uses the cached transform when present, otherwise reads it from the object without
		/// adding it to the cache.
		/// </summary>
		private Transform GetTransform( GameObject obj )
		{
			Transform result;
			if ( !_transformCache.TryGetValue( obj.GetInstanceID(), out result ) )
			{
				result = obj.transform;
			}

			return result;
		}
	}
}
