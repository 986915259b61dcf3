/*
 * On entering PreGameplay, flags for destruction every tween whose target is the player entity,
 * such as fall and scale tweens left from the last round.
 */
using Entitas;

namespace Zalvevex.Player
{
    public class RemovePlayerTweensSystem : EnterGameStateSystem
    {
        private readonly IGroup<TweenEntity> _tweens;

        public RemovePlayerTweensSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
        {
            _contexts = contexts;
            _tweens = _contexts.tween.GetGroup(TweenMatcher.TweenTarget);
        }

        protected override void OnEnter(GameState previous)
        {
            foreach (TweenEntity tween in _tweens)
            {
                // Targets that are not core entities give null and are skipped.
                CoreEntity entity = tween.tweenTarget.target as CoreEntity;
                if (entity != null && entity.isPlayer)
                {
                    tween.flagDestroy = true;
                }
            }
        }
    }
}
