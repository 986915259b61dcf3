/*
 * Returns the active biome from the meta context and lazily sets it to the first injected biome
 * when none is set.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	public class BiomeService
	{
		private readonly Contexts _contexts;

		[Inject] private readonly List<Biome> _biomes;

		public BiomeService(Contexts contexts)
		{
			_contexts = contexts;
		}

		public Biome Get()
		{
			if (!_contexts.meta.hasBiome)
			{
				// Requires at least one configured biome.
				_contexts.meta.ReplaceBiome(_biomes[0]);
			}

			return _contexts.meta.biome.value;
		}
	}
}
