/*
 * Tile component holding a scheduled time for a trap alert indicator.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	[Tiles]
	[FlagPrefix("flag")]
	public class ScheduleTrapAlertIndicatorComponent : IComponent {
		public float scheduledTime;
	}
}
