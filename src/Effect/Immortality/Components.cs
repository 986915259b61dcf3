/*
 * Core unique flag for active immortality, and a request that carries its duration.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Effect.Immortality
{
	[Core]
	[Unique]
	public class ImmortalityActiveComponent : IComponent {}

	[Requests]
	public class ImmortalityRequestComponent : IComponent
	{
		public float duration;
	}
}
