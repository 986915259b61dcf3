/*
 * Unique meta component holding the revive countdown's remaining time as a float.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Meta, Unique]
	public class ReviveCountdownComponent : IComponent
	{
		public float timeLeft;
	}
}
