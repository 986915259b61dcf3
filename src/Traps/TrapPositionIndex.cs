/*
 * Position index over trap entities with tile coordinates. It empties itself and releases its
 * entities whenever the storage reload listener is called.
 */
using Zalvevex.Board;
using Entitas;
namespace Zalvevex.Traps
{
	public class TrapPositionIndex : PositionIndex<CoreEntity>, IStorageReloadListener
	{
		public TrapPositionIndex(BoardConfig boardConfig, Contexts contexts) :
			base(boardConfig,
				contexts.core.GetGroup(CoreMatcher.AllOf(CoreMatcher.Trap, CoreMatcher.TileCoords)))
		{
			contexts.meta.CreateEntity().AddStoregeReloadListener(this);
		}

		public void StorageReloaded()
		{
			ClearCache();
		}
	}
}
