/*
 * Each frame while the revive state is WaitingForInput, a press of the left mouse button changes
 * the state to Consumed, which resumes play.
 */
namespace Zalvevex.Revive
{
    using Entitas;
    using UnityEngine;

    public class ReviveWaitForUserInputSystem : IExecuteSystem
    {
        private Contexts _contexts;

        public ReviveWaitForUserInputSystem(Contexts contexts)
        {
            this._contexts = contexts;
        }

        public void Execute()
        {
            if (this._contexts.meta.reviveState.current != ReviveState.WaitingForInput)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                this._contexts.meta.ReplaceReviveState(ReviveState.Consumed);
            }
        }
    }
}
