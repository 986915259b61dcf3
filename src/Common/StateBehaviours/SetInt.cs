/*
 * Writes a fixed integer to an animator parameter when a state or sub-state machine is entered or
 * exited, as chosen by when. The parameter name is turned into a hash once, when the behaviour is
 * enabled.
 */
using UnityEngine;

namespace Zalvevex.Common.StateBehaviours
{
    public class SetInt : StateMachineBehaviour
    {
        public string propertyName;
        public int value;
        public StateAction when;

        private int _propertyHash;

        private void OnEnable()
        {
            // Hashing once avoids string lookups on each call. A propertyName changed at runtime
            // takes effect only after the behaviour is enabled again.
            _propertyHash = Animator.StringToHash(propertyName);
        }

        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (when == StateAction.Enter)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }

        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (when == StateAction.Exit)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }

        /// <summary>
        /// The state machine callbacks follow the same Enter or Exit choice, so on a sub-state
        /// machine the write happens when that machine is entered or exited.
        /// </summary>
        override public void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
            if (when == StateAction.Enter)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }

        override public void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
            if (when == StateAction.Exit)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }
    }
}
