/*
 * Core component holding a listener object for board rebuild notifications.
 */
using Entitas;

namespace Zalvevex.Revive
{
	[Core]
	public class RebuildBoardListenerComponent : IComponent
	{
		public IRebuildBoardListener listener;
	}
}
