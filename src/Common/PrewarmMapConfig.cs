/*
 * Asset that maps biomes to PrewarmConfig assets. GetPrewarmConfig scans the entries in list order
 * and returns the first one whose biome matches, so a duplicated biome resolves to its earliest
 * entry; with no match it returns null.
 */
using System.Collections.Generic;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Common {
	[CreateAssetMenu(menuName = "Config/Prewarm Map Config")]
	public class PrewarmMapConfig : ScriptableObject {
		public List<PrewarmMapEntry> prewarmConfigMap;

		public PrewarmConfig GetPrewarmConfig(Biome biome) {
			foreach (var entry in prewarmConfigMap) {
				if (entry.biome == biome) {
					return entry.config;
				}
			}
			return null; // Return null if not found
		}
	}
}
