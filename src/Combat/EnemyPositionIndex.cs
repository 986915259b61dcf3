/*
 * Position index over core entities that hold Enemy and TileCoords, built on PositionIndex with
 * the board config. It registers itself as a storage-reload listener and clears its cache on every
 * reload.
 */
using Entitas;
using Entitas.Unity;
using Zalvevex.Board;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zalvevex.Combat
{
    public class EnemyPositionIndex : PositionIndex<CoreEntity>, IStorageReloadListener
    {
        

		public EnemyPositionIndex(BoardConfig boardConfig, Contexts contexts) :
			base(
			boardConfig,
			
			contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Enemy,
				CoreMatcher.TileCoords)))
		{
			contexts.meta.CreateEntity().AddStoregeReloadListener(this);
		}
		public void StorageReloaded()
		{
			ClearCache();
		}


        
    }
}
