/*
 * Integer colour alignment on core and tile entities; traps get 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Combat {
	[Core, Tiles]
	public class ColorAlignmentComponent : IComponent {
		public int value;	
	}
}
