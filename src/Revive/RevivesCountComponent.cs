/*
 * Unique meta component holding a count of revives.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Meta, Unique]
	public class RevivesCountComponent : IComponent
	{
		public int value;
	}
}
