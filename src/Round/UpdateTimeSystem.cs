/*
 * Each frame in Gameplay, adds Unity's frame delta time to the round's Time; since deltaTime is
 * zero at time scale zero, pausing also stops the clock.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Zalvevex.Round
{
    class UpdateTimeSystem : IExecuteSystem
    {
        readonly Contexts _contexts;
        MetaEntity roundEntity;

        public UpdateTimeSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Execute()
        {
            if (_contexts.meta.gameState.current != GameState.Gameplay)
                return;

            roundEntity = _contexts.meta.roundEntity;
            roundEntity.ReplaceTime(roundEntity.time.value + Time.deltaTime);
        }
    }
}
