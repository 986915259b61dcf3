/*
 * Groups the safe-path systems. An Entitas feature runs its systems in the order they are added,
 * so MarkAccesibleTilesSystem runs before EnsureAccessibleTilesSystem.
 */
using Zalvevex.Board;
using Entitas;

namespace Zalvevex.Board
{
	public class SafePathSystem : InjectableFeature
	{
		public SafePathSystem(Contexts contexts)
		{
			Add(new SafeZoneSystem(contexts));
			Add(new MarkAccesibleTilesSystem(contexts));
			Add(new EnsureAccessibleTilesSystem(contexts));
			Add(new ValidPathSystem(contexts));
		}
	}

}
