/*
 * Asset of tuning values that CalculateLevelConfig turns into a CurrentLevelConfig for a level
 * number. It fills spawn chances from two weight configs, derives the required distance and
 * ending-line length, derives the tile falling speed and picks a palette. Each random step reseeds
 * UnityEngine.Random with the level, so one level always yields the same config. It also holds the
 * ramp base texture, remap material and render targets that RampTextureGenerator uses.
 */
using System;
using System.Collections.Generic;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex {
	[CreateAssetMenu(menuName = "Levels/Config")]
	public class LevelsConfig : ScriptableObject {
		[Header("Spawn chance parameters")]
		public WeightConfig anySpawnChance;
		public WeightConfig deadlySpawnChance;

		/// <summary>
		/// Every distanceHigherLevelThreshold levels the base distance grows by
		/// distanceHigherValue, capped at maxDistance.
		/// </summary>
		public int baseDistance = 20;
		public int distanceHigherLevelThreshold = 5;
		public int distanceHigherValue = 10;
		public int maxDistance = 70;
		[Header("Level distance parameters")]
		public AnimationCurve baseDstToCurve;

		public int minEndingLineLength = 2;
		public int maxEndingLineLength = 8;

		[Header("Falling tiles speed")]
		public float baseTileFallingSpeed = 1;
		public float minTileFallingSpeed = 0.3f;
		public float tileFallingSpeedPerLvlPow = 0.5f;
		public float tileFallingSpeedPerLvlDifference = 0.02f;

		[Header("Color schemas")]
		public List<ColorSchema> colorSchemas;
		/// <summary>
		/// When set, replaces per-level palette selection entirely.
		/// </summary>
		public ColorSchema forcedColorSchema;
		[Header("By deafult the order is taken from the above list")]
		public bool randomSchemaOrder;

		[Header("Ramp Texture")]
		public Texture2D rampBaseTexture;
		public Material rampTextureRemapMaterial;
		public RenderTexture enemyRampRT;
		public RenderTexture boardRampRT;
		public RenderTexture playerRampRT;

		/// <summary>
		/// Each random step reseeds with the level itself, so the order of these calls does not
		/// change the results.
		/// </summary>
		public CurrentLevelConfig CalculateLevelConfig(int level) {
			var config = new CurrentLevelConfig();
			
			CalculateSpawnChances(level, config);
			CalculateDistance(level, config);
			CalculateTileLivingTime(level, config);
			SetColorSchema(level, config);

			return config;
		}

		private void CalculateTileLivingTime(int currentLevel, CurrentLevelConfig currentLevelConfig) {
			// Speed is 1 minus sqrt(level) times 0.02 with defaults, e.g. level 25 gives 1 - 5 *
			// 0.02 = 0.9. From level 1225 (sqrt 35) it bottoms out at 0.3.
			currentLevelConfig.FallTilesSpeed = 
				Mathf.Clamp(
					baseTileFallingSpeed - 
					Mathf.Pow(currentLevel, tileFallingSpeedPerLvlPow) *
					tileFallingSpeedPerLvlDifference,
					minTileFallingSpeed,
					baseTileFallingSpeed
				);
		}

		private void SetColorSchema(int level, CurrentLevelConfig currentLevelConfig) {
			if (forcedColorSchema != null) {
				currentLevelConfig.CurrentColors = forcedColorSchema;
				return;
			}

			// Seeding the shared UnityEngine.Random state with the level makes the random pick
			// reproducible per level.
			UnityEngine.Random.InitState(level);
			var colorSchemaIndex =
				randomSchemaOrder ? UnityEngine.Random.Range(0, colorSchemas.Count) : level % colorSchemas.Count;

			currentLevelConfig.CurrentColors = colorSchemas[colorSchemaIndex];
		}

		private void CalculateDistance(int currentLevel, CurrentLevelConfig currentLevelConfig) {
			UnityEngine.Random.InitState(currentLevel);
			// Integer Range excludes its upper bound, hence +1, giving 2 to 8 inclusive with
			// defaults.
			var endingLineLength = UnityEngine.Random.Range(minEndingLineLength, maxEndingLineLength + 1);
			currentLevelConfig.EndingLineLength = endingLineLength;

			var baseDst = baseDistance;
			// Integer division steps the distance, e.g. level 12: 12 / 5 = 2, 20 + 2 * 10 = 40,
			// below the 70 cap, plus the ending length. The cap is reached at level 25.
			currentLevelConfig.RequiredDistance = 
				Mathf.Min(baseDst + (currentLevel / distanceHigherLevelThreshold) * distanceHigherValue, maxDistance) +
				endingLineLength;
		}

		private void CalculateSpawnChances(int currentLevel, CurrentLevelConfig currentLevelConfig) {
			currentLevelConfig.SpawnChanceAny = anySpawnChance.GetBalancedWeight(currentLevel);
			currentLevelConfig.SpawnChanceNonDefeatable = deadlySpawnChance.GetBalancedWeight(currentLevel);
		}

		/// <summary>
		/// Curve is sampled at level / 10, e.g. level 5 samples 0.5, and the result is baseDistance
		/// * (1 + curve value).
		/// </summary>
		private float CalculateBaseDistrance(int currentLevel) {
			float timeInterlavedLevel = currentLevel / 10f;
			return baseDstToCurve.Evaluate(timeInterlavedLevel) * baseDistance + baseDistance;
		}
	}
}
