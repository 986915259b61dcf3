/*
 * Each frame while the revive modal is shown and no ad request is pending, counts the modal timer
 * down by the frame time, refreshes the modal view and rejects the revive once time runs out.
 */
namespace Zalvevex.Revive
{
    using Entitas;
    using UnityEngine;

    public class CountdownReviveModalSystem : IExecuteSystem
    {
        private Contexts _contexts;

        public CountdownReviveModalSystem(Contexts contexts)
        {
            this._contexts = contexts;
        }

        public void Execute()
        {
            if (this._contexts.meta.reviveState.current != ReviveState.ModalDisplayed || this._contexts.meta.isReviveForAdRequest)
            {
                return;
            }

            // Clamped at zero: 0.02 s left with a 0.05 s frame gives 0, which rejects below.
            var timeLeft = Mathf.Max(0, this._contexts.meta.reviveCountdown.timeLeft - Time.deltaTime);
            this._contexts.meta.ReplaceReviveCountdown(timeLeft);
            this._contexts.ui.reviveModalView.view.Refresh();

            if (timeLeft <= 0)
            {
                this._contexts.meta.ReplaceReviveState(ReviveState.Rejected);
            }
        }
    }
}
