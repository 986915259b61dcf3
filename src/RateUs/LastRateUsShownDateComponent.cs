/*
 * Unique meta component holding the time the rate prompt was last shown.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.RateUs
{
	[Meta, Unique]
	public class LastRateUsShownDateComponent : IComponent
	{
		public DateTime value;
	}
}
