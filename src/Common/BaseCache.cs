/*
 * Memoizes the Base component lookup for colliders and game objects in two dictionaries, so each
 * key pays for GetComponent at most once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
	public class BaseCache : Manager<BaseCache>
	{
		protected Dictionary<Collider, Base> _collider2Base = new Dictionary<Collider, Base>();
		protected Dictionary<GameObject, Base> _go2Base = new Dictionary<GameObject, Base>();

		public Base GetCached( Collider collider )
		{
			// A null lookup result is stored too, so an object without Base returns null from the
			// cache on later calls without searching again.
			if ( !_collider2Base.ContainsKey( collider ) )
			{
				_collider2Base[collider] = collider.GetComponent<Base>();
			}

			return _collider2Base[collider];
		}

		public Base GetCached( GameObject go )
		{
			if ( !_go2Base.ContainsKey( go ) )
			{
				_go2Base[go] = go.GetComponent<Base>();
			}

			return _go2Base[go];
		}
	}
}
