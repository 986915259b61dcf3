/*
 * On entering GameOver, resets the player's speed modifier to 0 and adds the component if it is
 * missing.
 */
using Entitas;

namespace Zalvevex.Effect
{
    public class RemoveVelocityModifierSystem:EnterGameStateSystem
    {
        public RemoveVelocityModifierSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            _contexts.core.playerEntity.ReplaceSpeedModifier(0);
        }
        
    }
}
