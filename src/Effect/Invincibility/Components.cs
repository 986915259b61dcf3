/*
 * Core unique flag for active invincibility, a request whose duration becomes a kill count, and
 * the number of kills remaining.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Effect.Invincibility
{
	[Core]
	[Unique]
	public class InvincibilityActiveComponent : IComponent {}
	
}
namespace Zalvevex.Inventory.Skins
{
	[Requests]
	public class InvincibilityRequestComponent : IComponent
	{
		public float duration;
	}
}

namespace Zalvevex.Effect.Invincibility
{
	[Core]
	public class KillsLeftComponent : IComponent
	{
		public int value;
	}
}
