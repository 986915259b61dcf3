using UnityEngine;

namespace Zalvevex.Animations
{
	/// <summary>
	/// Drives an enemy's Animator. AppearMultiplier sets how fast the enemy plays its appear
	/// animation, and is handed to the Animator as the "AppearMultiplier" float.
	/// </summary>
	public class EnemyAnimationBehaviour : AnimationBehaviour<CoreEntity>
	{
		private const string AppearMultiplierParameter = "AppearMultiplier";

		public float AppearMultiplier
		{
			set
			{
				GetComponentInChildren<Animator>(true).SetFloat(AppearMultiplierParameter, value);
			}
		}
	}
}
