/*
 * On entering the GameOver state, flags every entity in the Pickup group for destruction.
 */
using Entitas;

namespace Zalvevex.Effect.Pickup
{
    public class ClearRoundPickupsSystem : EnterGameStateSystem
    {

        private readonly IGroup<CoreEntity> _pickupGroup;

        public ClearRoundPickupsSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
            _contexts = contexts;
            _pickupGroup = _contexts.core.GetGroup(CoreMatcher.Pickup);
        }

        protected override void OnEnter(GameState previous)
        {
            foreach (CoreEntity pickup in _pickupGroup)
            {
                // Entities already flagged, such as pickups that PickPickupSystem has just
                // collected, are skipped.
                if (!pickup.flagDestroy)
                {
                    pickup.flagDestroy = true;
                }
            }
        }
    }
}
