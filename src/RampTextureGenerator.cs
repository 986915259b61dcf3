/*
 * Bakes three ramp render textures (player, enemy, board) by blitting the base ramp texture
 * through a remap material whose _BaseColor is the palette's matching ramp-base color. It reads
 * the palette from the meta level config, so the config must be set before baking.
 */
using UnityEngine;

namespace Zalvevex {
	public class RampTextureGenerator {
		private readonly LevelsConfig _config;
		private readonly Contexts _contexts;
		private readonly int _baseColorProperty;
		private Material _remapMaterial;

		public RampTextureGenerator(LevelsConfig levelsConfig, Contexts contexts) {
			_config = levelsConfig;
			_contexts = contexts;
			_baseColorProperty = Shader.PropertyToID("_BaseColor");
			// A copy, so changing _BaseColor does not alter the shared material asset.
			_remapMaterial = new Material(_config.rampTextureRemapMaterial);
		}

		public void BakeRampTextures() {
			var levelConfig = _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel;
			var colors = levelConfig.CurrentColors;
			
			Generate(_config.playerRampRT, colors.PlayerRampBase);
			Generate(_config.enemyRampRT, colors.EnemyRampBase);
			Generate(_config.boardRampRT, colors.BoardRampBase);
		}

		private void Generate(RenderTexture rt, Color color) {
            // One material serves all three blits; the color is set before each so every blit uses
            // its own color.
            _remapMaterial.SetColor(_baseColorProperty, color);
            Graphics.Blit(_config.rampBaseTexture, rt, _remapMaterial);
        }
	}
}
