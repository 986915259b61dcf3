/*
 * Unique meta component holding the current level number, watched by SetNewLevelConfigSystem.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
	[Meta]
	[Unique]
	public class LevelComponent : IComponent {
		public int value;
	}
}
