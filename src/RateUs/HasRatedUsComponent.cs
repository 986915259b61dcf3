/*
 * Unique meta boolean that is loaded from and saved to the stored rated flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.RateUs
{
	[Meta, Unique]
	public class HasRatedUsComponent : IComponent
	{
		public bool value;
	}
}
