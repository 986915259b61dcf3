/*
 * Counts down the frenzy timer every frame, but only while the game is in Gameplay. The remaining
 * time drops by the frame's delta time. When it reaches zero or below, the timer component is
 * removed, and DecreaseFrenzyLevelSystem turns that removal into a level reset.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class FrenzyTimerSystem : IExecuteSystem
    {
        private readonly Contexts _contexts;
    
        [Inject]
        private readonly FrenzyConfig _frenzyConfig;
    
        public FrenzyTimerSystem(Contexts contexts)
        {
            _contexts = contexts;
        }
    
        public void Execute()
        {
            if (_contexts.meta.gameState.current != GameState.Gameplay)
                return;
        
            if (_contexts.core.frenzyLevelEntity.hasFrenzyTimer)
            {
                var decreasedTime = GetDecreasedTime();

                // With 0.01 left and a 0.016 frame, the result is -0.006, so the timer is removed
                // rather than stored as a negative value.
                if (decreasedTime <= 0)
                {
                    _contexts.core.frenzyLevelEntity.RemoveFrenzyTimer();
                }
                else
                {
                    _contexts.core.frenzyLevelEntity.ReplaceFrenzyTimer(decreasedTime);
                }
            }
        }

        private float GetDecreasedTime()
        {
            return _contexts.core.frenzyLevelEntity.frenzyTimer.value - Time.deltaTime;
        }
    }
}
