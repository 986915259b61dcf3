/*
 * Caches loaded Unity objects by path in a dictionary on the ResourcesManager instance. Loads can
 * be synchronous through a pluggable allocator, by default Resources.Load, or asynchronous through
 * a coroutine. Unload and path lookup work on the same cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Zalvevex.Common
{
	public class ResourcesManager : Manager<ResourcesManager>
	{
		public delegate Object Allocator( string path );

		/// <summary>
		/// Null results are stored too, so a missing resource is not requested again.
		/// </summary>
		private Dictionary<string, Object> _resourceCache = new Dictionary<string, Object>();

		public static Object Load( string path )
		{
			return Load( path, Resources.Load );
		}

		/// <summary>
		/// Only the first call for a path uses the allocator. Later calls return the cached value
		/// even if they pass a different allocator.
		/// </summary>
		public static Object Load( string path, Allocator allocator )
		{
			Object resourceObject;

			if ( !Instance._resourceCache.TryGetValue( path, out resourceObject ) )
			{
				resourceObject = allocator( path );
				Instance._resourceCache[path] = resourceObject;
			}

			return resourceObject;
		}

		/// <summary>
		/// A cached path calls back at once, in the same call. Otherwise it starts a load that
		/// writes the cache and then calls back. Two requests for the same uncached path both load,
		/// and the later one overwrites the entry.
		/// </summary>
		public static void LoadAsync( string path, Action<Object> callback )
		{
			Object resourceObject;

			if ( Instance._resourceCache.TryGetValue( path, out resourceObject ) )
			{
				callback( resourceObject );
			}
			else
			{
				Instance.StartCoroutine( Instance.AsyncRoutine( path, callback ) );
			}
		}

		private IEnumerator AsyncRoutine( string path, Action<Object> callback )
		{
			var operation = Resources.LoadAsync( path );
			yield return operation;

			Instance._resourceCache[path] = operation.asset;
			callback( operation.asset );
		}

		public static Mesh LoadMesh( string path )
		{
			if ( string.IsNullOrEmpty( path ) )
			{
				return null;
			}

			return ( Mesh )Load( path, MeshAllocator );
		}

		/// <summary>
		/// A path cached with a null result counts as not loaded.
		/// </summary>
		public static bool IsLoaded( string path )
		{
			Object resource;
			return Instance._resourceCache.TryGetValue( path, out resource ) && resource != null;
		}

		public static System.Collections.Generic.ICollection<string> LoadedResourcesPaths
		{
			get
			{
				// Returns the dictionary's live key collection, which changes as resources are
				// loaded or unloaded.
				return Instance._resourceCache.Keys;
			}
		}

		/// <summary>
		/// Only entries with a non-null object are unloaded and removed; cached nulls stay in the
		/// dictionary.
		/// </summary>
		public static void Unload( string path )
		{
			Object resource;
			Instance._resourceCache.TryGetValue( path, out resource );
			if ( resource != null )
			{
				Resources.UnloadAsset( resource );
				Instance._resourceCache.Remove( path );
			}
		}

		public static void Unload( Object resource )
		{
			var path = GetPath( resource );
			if ( path != null )
			{
				Unload( path );
			}
		}

		public static void Preload( params string[] paths )
		{
			Preload( Resources.Load, paths );
		}

		public static void Preload( Allocator allocator, params string[] paths )
		{
			for ( int i = 0; i < paths.Length; i++ )
			{
				Load( paths[i], allocator );
			}
		}

		/// <summary>
		/// A linear scan of the cache; returns the first path whose value equals the object, or
		/// null.
		/// </summary>
		public static string GetPath( Object resource )
		{
			foreach ( KeyValuePair<string, Object> pair in Instance._resourceCache )
			{
				if ( pair.Value == resource )
				{
					return pair.Key;
				}
			}

			return null;
		}

		/// <summary>
		/// Expects a path whose last segment names a child of a prefab. For example,
		/// "Units/Tank/Body" loads the prefab "Units/Tank" and looks up "Body" under its transform.
		/// A skinned mesh is preferred over a MeshFilter mesh.
		/// </summary>
		public static Object MeshAllocator( string path )
		{
			if ( string.IsNullOrEmpty( path ) )
			{
				return null;
			}

			int splitIndex = path.LastIndexOf( "/" );
			// A path without "/" gives splitIndex -1, and Substring(0, -1) throws
			// ArgumentOutOfRangeException.
			string prefabPath = path.Substring( 0, splitIndex );
			GameObject resourceGameObject = Resources.Load<GameObject>( prefabPath );
			if ( resourceGameObject != null )
			{
				Transform meshTransform = resourceGameObject.transform.Find( path.Substring( splitIndex + 1 ) );
				SkinnedMeshRenderer skinnedMeshRenderer = meshTransform.GetComponent<SkinnedMeshRenderer>();
				if ( skinnedMeshRenderer != null )
				{
					return skinnedMeshRenderer.sharedMesh;
				}
				MeshFilter meshFilter = meshTransform.GetComponent<MeshFilter>();
				if ( meshFilter != null )
				{
					return meshFilter.sharedMesh;
				}
			}

			return null;
		}
	}
}
