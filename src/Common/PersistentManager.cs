/*
 * A scene singleton that survives scene loads: the first instance marks its game object
 * DontDestroyOnLoad and runs Initialize, and later ones destroy their game object.
 */
using UnityEngine;

namespace Zalvevex.Common
{
	public abstract class PersistentManager<T> : MonoBehaviour where T : PersistentManager<T>
	{
		protected static T _instance;

		public static T Instance
		{
			get
			{
				// The comparison uses Unity's null check, so a destroyed instance also causes a
				// new scene search.
				if ( _instance == null )
				{
					_instance = FindObjectOfType( typeof( T ) ) as T;
				}

				return _instance;
			}

			protected set
			{
				_instance = value;
			}
		}

		public static bool HasInstance
		{
			get
			{
				return ( _instance != null );
			}
		}

		protected virtual void Awake()
		{
			if ( Instance != null && Instance != this )
			{
				Destroy( gameObject );
				return;
			}

			Instance = this as T;
			DontDestroyOnLoad( gameObject );

			Initialize();
		}

		protected virtual void Initialize()
		{
		}
	}
}
