/*
 * Trigger asset that registers itself as a game-state listener on a new meta entity when injected.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Tutorial
{
    [CreateAssetMenu(menuName = "Triggers/Game State Trigger")]
    public class GameStateTrigger : Trigger, IGameStateListener
    {
        public GameState TriggerOnEnter;

        [Inject]
        void Init(Contexts contexts)
        {
            var entity = contexts.meta.CreateEntity();
            entity.AddGameStateListener(this);
        }

        public void StateChanged(GameState prev, GameState current)
        {
            // Only the entered state is checked and prev is ignored, so every change into
            // TriggerOnEnter notifies again.
            if (current == TriggerOnEnter) Notify();
        }
    }
}
