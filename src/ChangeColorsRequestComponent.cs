/*
 * Flag in the requests context asking for a recolor, consumed by ConsumeChangeColorsRequestSystem.
 */
using Entitas;

namespace Zalvevex {
	[Requests]
	public class ChangeColorsRequestComponent : IComponent {
	}
}
