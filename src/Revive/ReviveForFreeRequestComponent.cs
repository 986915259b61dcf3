/*
 * Unique meta flag, with no data, marking a pending free revive request.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Meta, Unique]
	public class ReviveForFreeRequestComponent : IComponent
	{
	}
}
