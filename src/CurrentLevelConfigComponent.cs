/*
 * Meta component holding the computed level config, replaced by SetNewLevelConfigSystem.
 */
using Entitas;

namespace Zalvevex {
	[Meta]
	public class CurrentLevelConfigComponent : IComponent {
		public CurrentLevelConfig forCurrentLevel;
	}
}
