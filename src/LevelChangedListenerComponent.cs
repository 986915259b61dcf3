/*
 * Meta component holding an object told about level changes by NotifyLevelChangedListeners.
 */
using Entitas;

namespace Zalvevex {
	[Meta]
	public class LevelChangedListenerComponent : IComponent {
		public ILevelChangedListener listener;
	}
}
