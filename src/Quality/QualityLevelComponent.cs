/*
 * Unique meta component holding the current QualityLevel.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quality
{
	[Meta, Unique]
	public class QualityLevelComponent : IComponent
	{
		public QualityLevel value;
	}
}
