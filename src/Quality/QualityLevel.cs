/*
 * Quality tiers ascending from NONE=0 to ULTRA=5, a setting tying a tier to GPU models and minimum
 * memory and CPU counts, and the possible sources of a quality choice.
 */
using System.Collections.Generic;

namespace Zalvevex.Quality
{
	public enum QualityLevel
	{
		NONE,
		FASTEST,		
		LOW,
		MEDIUM,
		HIGH,
		ULTRA,		
	}

	[System.Serializable]
	public struct QualitySetting
	{
		public QualityLevel level;
		public List<string> gpuModels;
		public int minMemory;
		public int minCpuCount;
	}

	public enum QualitySource
	{
		SCRIPT,
		LIVETUNE,
		DEV_SET,
		CONTROL_GROUP,
	}
}
