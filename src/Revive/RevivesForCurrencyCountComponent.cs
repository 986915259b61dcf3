/*
 * Unique meta component holding a count of revives paid with currency.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Meta, Unique]
	public class RevivesForCurrencyCountComponent : IComponent
	{
		public int value;
	}
}
