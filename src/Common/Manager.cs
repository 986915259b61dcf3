/*
 * A generic scene singleton base: Instance finds the object lazily and caches it, Awake keeps the
 * first instance and destroys the game objects of later ones, and teardown clears the reference.
 * Subclasses override Initialize rather than Awake for setup.
 */
using UnityEngine;

namespace Zalvevex.Common
{
	public abstract class Manager<T> : MonoBehaviour where T : Manager<T>
	{
		private static T _instance = null;
		private static bool _isInstanceCached = false;

		public static T Instance
		{
			get
			{
				if ( !_isInstanceCached )
				{
					// A failed lookup leaves the cache flag unset, so it is retried on every
					// access until an instance is found.
					_instance = FindObjectOfType( typeof( T ) ) as T;

					_isInstanceCached = ( _instance != null );
				}

				return _instance;
			}

			protected set
			{
				_instance = value;
				_isInstanceCached = ( _instance != null );
			}
		}

		public static bool HasInstance
		{
			get
			{
				// Reads only the field and never starts a scene search. The Equals(null) check
				// also treats a Unity-destroyed object as absent.
				return ( _instance != null ) && !( _instance.Equals( null ) );
			}
		}

		protected virtual void Awake()
		{
			// Destroys the whole game object of a duplicate and skips Initialize for it.
			if ( Instance != null && Instance != this )
			{
				Destroy( gameObject );
				return;
			}

			Instance = this as T;

			Initialize();
		}

		protected virtual void OnDestroy()
		{
			if ( _instance == this )
			{
				Instance = null;
			}
		}

		protected virtual void OnApplicationQuit()
		{
			Instance = null;
		}

		protected virtual void Initialize()
		{
		}
	}
}
