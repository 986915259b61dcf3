/*
 * Asset holding one level palette. MaterialsSet copies several of these colors into materials, and
 * RampTextureGenerator bakes ramp textures from the three RampBase colors.
 */
using UnityEngine;

namespace Zalvevex {
	[CreateAssetMenu(menuName = "Levels/Color Schema")]
	public class ColorSchema : ScriptableObject {
		public Color Board;
		public Color BoardRampBase;
		
		public Color Obstacle;

		public Color Player;
		public Color PlayerDark;
		public Color PlayerRampBase;
		public Color PlayerParticles;

		public Color Enemy;
		public Color EnemyRampBase;

		public Color UIPrimary;
		public Color UISecondary;

		public Color BGStartBottom;
		public Color BGStartTop;

		public Color InGameUIPrimary;
		public Color InGameUISecondary;
	}
}
