/*
 * Sets the named animator trigger each time the state this behaviour is attached to is entered.
 */
using UnityEngine;

namespace Zalvevex.Common.StateBehaviours
{
    public class FireTriggerOnEnter : StateMachineBehaviour
    {
        public string triggerName;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.SetTrigger(triggerName);
        }
    }
}
