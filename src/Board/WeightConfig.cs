/*
 * Weight is curve(level / 100) * curveMultiplier + baseWeight. With level 50, a curve value of 0.4
 * at 0.5, a multiplier of 2 and a base of 1, the weight is 1.8.
 */
using System;
using UnityEngine;

namespace Zalvevex.Board
{
	[Serializable]
	public class WeightConfig
	{
		public const int PredefinedMaxLevel = 100;

		public AnimationCurve lvlToWeightCurve;
		public float baseWeight;
		public float curveMultiplier = 1f;
		public int minLevel;

		public float GetBalancedWeight(int level)
		{
			return CalculateWeight(level);
		}

		public bool CanBeSpawned(int currentLevel)
		{
			return currentLevel >= minLevel;
		}

		private float CalculateWeight(int level)
		{
			return lvlToWeightCurve.Evaluate((float)level / PredefinedMaxLevel) * curveMultiplier + baseWeight;
		}
	}
}
