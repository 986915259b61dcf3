/*
 * Unique meta flag, with no data, marking a pending revive-for-ad request.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Meta, Unique]
	public class ReviveForAdRequestComponent : IComponent { }
}
