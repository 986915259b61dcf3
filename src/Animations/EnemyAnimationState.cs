/*
 * Enumerates enemy animation states; Idle is its one value.
 */
namespace Zalvevex.Animations
{
	public enum EnemyAnimationState
	{
		Idle
	}
}
