/*
 * Bundles the cycle trap systems into one feature that runs them in the order added. Because of
 * that order, a state request that CycleTimerSystem makes is collected and applied by
 * ChangeDeadlyStateSystem later in the same frame. InitializeCycleTrapBehaviourSystem runs last.
 */
using Zalvevex.Traps.CycleTrap;
using UnityEngine;
using Zenject;

namespace Zalvevex.Traps
{
    public class CycleTrapSystem : InjectableFeature
    {
        public CycleTrapSystem(Contexts contexts)
        {
            Add(new AlertTimerSystem(contexts));
            Add(new ShowAlertSystem(contexts));
            Add(new CycleTimerSystem(contexts));
            Add(new NotifyBehaviourSystem(contexts));
            Add(new SetupNextAlertSystem(contexts));
            Add(new SetupNextTimerSystem(contexts));
            Add(new ChangeDeadlyStateSystem(contexts));
            Add(new RemoveStateRequestSystem(contexts));
            Add(new ResetCycleTrapSystem(contexts));
            Add(new InitOnGameplayStartSystem(contexts));
            Add(new InitOnSpawnSystem(contexts));
            Add(new InitializeCycleTrapBehaviourSystem(contexts));
        }
    }
}
