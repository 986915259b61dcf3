using UnityEngine;

namespace Zalvevex.Revive
{
    /// <summary>
    /// Because of revive async nature states below are used to prevent from launching more revive actions simultaneously.
    /// </summary>
    public enum ReviveState
    {
        /// <summary>
        /// Initial state or restored state after other states
        /// </summary>
        None,
        /// <summary>
        /// Any state other than None means a revive is already underway.
        /// </summary>
        ModalDisplayed,
        Confirmed,
        WaitingForInput,
        Consumed,
        Rejected,
        /// <summary>
        /// Paused countdown is its own state, separate from WaitingForInput.
        /// </summary>
        CountdownPaused
    }
}
