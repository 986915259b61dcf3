/*
 * Declares an indicator counted in kills: set with a total and updated with the kills left.
 */
namespace Zalvevex.Effect.Invincibility
{
    public interface IInvincibilityView
    {
        void UpdateIndicator(int killsLeft);
        void SetIndicator(int newDuration);
    }
}
