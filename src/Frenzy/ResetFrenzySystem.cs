/*
 * On entering PreGameplay, sets the frenzy level to zero and stops any frenzy countdown that is
 * still running.
 */
using Entitas;
using Zalvevex.Round;
using UnityEngine;
using Zenject;

namespace Zalvevex.Frenzy
{
    public class ResetFrenzySystem : EnterGameStateSystem
    {
        public ResetFrenzySystem(Contexts contexts)
            : base(contexts, GameState.PreGameplay)
        {
            _contexts = contexts;
        }

        protected override void OnEnter(GameState previous)
        {
            _contexts.core.ReplaceFrenzyLevel(0);
            
            // The level is replaced first so the unique frenzy entity exists. The check is needed
            // because removing a component the entity lacks throws.
            if(_contexts.core.frenzyLevelEntity.hasFrenzyTimer)
                _contexts.core.frenzyLevelEntity.RemoveFrenzyTimer();
        }
    }
}
