/*
 * Unique flag in the requests context, with no data, marking that a pool prewarm is wanted.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Common.PrewarmAssets {

	[Requests, Unique]
	public class PrewarmAssetsRequestComponent : IComponent
	{
		
	}
}
