/*
 * Unique meta component holding a count of revives granted for ads.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Meta, Unique]
	public class RevivesForAdCountComponent : IComponent
	{
		public int value;
	}
}
