/*
 * On entering GameOver it removes the player's ExtraLifes component, which the listeners then see
 * as a count of zero.
 */
namespace Zalvevex.Effect.ExtraLifes
{
    public class ResetExtraLifesSystem : EnterGameStateSystem
    {
        public ResetExtraLifesSystem(Contexts contexts) : base(contexts, GameState.GameOver)
        {
            _contexts = contexts;
        }

        protected override void OnEnter(GameState previous)
        {
            if (_contexts.core.playerEntity.hasExtraLifes)
            {
                _contexts.core.playerEntity.RemoveExtraLifes();
            }
        }
    }
}
