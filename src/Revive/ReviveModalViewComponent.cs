/*
 * Unique UI component holding the ReviveModalView instance.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Ui, Unique]
	public class ReviveModalViewComponent : IComponent
	{
		public ReviveModalView view;
	}
}
