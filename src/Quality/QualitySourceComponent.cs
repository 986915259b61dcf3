/*
 * Meta component recording the QualitySource of the stored quality level.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Quality
{
	[Meta]
	public class QualitySourceComponent : IComponent 
	{
		public QualitySource value;
	}
}
