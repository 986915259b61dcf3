/*
 * Core component holding the ReviveState an entity is to switch to later.
 */
using Entitas;

namespace Zalvevex.Revive
{
	[Core]
	public class DelayedReviveStateChangeComponent : IComponent
	{
		public ReviveState targetState;
	}
}
