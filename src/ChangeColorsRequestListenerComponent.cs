/*
 * Meta component holding an object that ConsumeChangeColorsRequestSystem calls to recolor.
 */
using Entitas;

namespace Zalvevex {
	[Meta]
	public class ChangeColorsRequestListenerComponent : IComponent {
		public IChangeColorsRequestListener listener;
	}
}
