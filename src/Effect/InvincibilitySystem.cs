/*
 * Runs the invincibility systems in order, so a frame's kills are subtracted before the views
 * update and before the removal check reads KillsLeft.
 */
using Zalvevex.Effect.Invincibility;

namespace Zalvevex.Effect
{
    public class InvincibilitySystem : InjectableFeature
    {
        public InvincibilitySystem(Contexts contexts)
        {
            Add(new ConsumeInvincibilityRequestSystem(contexts));
            Add(new DecreaseKillsLeftSystem(contexts));
            Add(new CheckInvincibilitySystem(contexts));
            Add(new UpdateInvincibilityViewSystem(contexts));
            Add(new RemoveInvincibilityEffect(contexts));
        }
    }
    
}
