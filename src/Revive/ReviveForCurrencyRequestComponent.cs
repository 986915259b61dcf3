/*
 * Unique meta flag, with no data, marking a pending revive-for-currency request.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
	[Meta, Unique]
	public class ReviveForCurrencyRequestComponent : IComponent
	{
	}
}
