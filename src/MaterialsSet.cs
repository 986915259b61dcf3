/*
 * Scene object holding the materials recolored per level. On injection it registers itself as a
 * change-colors listener on a new meta entity and replaces most assigned materials with copies, so
 * recoloring changes copies and not the assets. On ChangeColors it writes the palette into the
 * materials and then rebakes the ramp textures.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex {
	public class MaterialsSet : MonoBehaviour, IChangeColorsRequestListener {
		[Header("Materials which can change color with level")]
		public Material killableEnemy;
		public Material nonkillableEnemy;
		public Material playerLight;
		public Material playerDark;
		public Material friendlyParticle;
		public Material hostileParticle;
		public Material board;
		public Material boardEndLine;
		public Material boardHighlited;

		public Material lockedSkin;
		public Material unlockedSkin;
		public Material unlockedSkinDark;
		
		private RampTextureGenerator _rampGenerator;
		private LevelsConfig _levelsConfig;

        private int _rampProperty;

		[Inject]
		private void Init(Contexts contexts, RampTextureGenerator rampGenerator) {
			// Registered here, so ConsumeChangeColorsRequestSystem can reach this object through
			// its listener group.
			contexts.meta.CreateEntity().AddChangeColorsRequestListener(this);
			
			DuplicateMaterials();
			_rampGenerator = rampGenerator;
		}

		private void DuplicateMaterials() {
			// Each field now refers to a new copy; anything reading these fields afterwards gets
			// the copies.
			killableEnemy = new Material(killableEnemy);
			nonkillableEnemy = new Material(nonkillableEnemy);
			playerLight = new Material(playerLight);
			playerDark = new Material(playerDark);
			board = new Material(board);
			boardEndLine = new Material(boardEndLine);
			boardHighlited = new Material(boardHighlited);
			unlockedSkin = new Material(unlockedSkin);
			unlockedSkinDark = new Material(unlockedSkinDark);
			
			friendlyParticle = new Material(friendlyParticle);
			hostileParticle = new Material(hostileParticle);
		}

		public void ChangeColors(int newLevel, CurrentLevelConfig config) {
			SetMaterialsColor(config.CurrentColors);
			// Baking reads the palette from the meta level config, not from the config argument.
			_rampGenerator.BakeRampTextures();
		}

		private void SetMaterialsColor(ColorSchema colorSchema) {
			// Killable enemies share the player color, while non-killable ones and hostile
			// particles use the enemy color.
			killableEnemy.color = colorSchema.Player;
			
			playerLight.color = colorSchema.Player;
			playerDark.color = colorSchema.PlayerDark;
			
			nonkillableEnemy.color = colorSchema.Enemy;
			board.color = colorSchema.Board;
			friendlyParticle.color = colorSchema.PlayerParticles;
			hostileParticle.color = colorSchema.Enemy;
			boardEndLine.color = colorSchema.Player;
			boardHighlited.color = colorSchema.Obstacle;
		}
	}
}
