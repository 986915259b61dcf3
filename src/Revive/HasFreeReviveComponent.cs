/*
 * Unique meta component holding whether a free revive is available.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Unique, Meta]
	public class HasFreeReviveComponent : IComponent
	{
		public bool value;
	}
}
